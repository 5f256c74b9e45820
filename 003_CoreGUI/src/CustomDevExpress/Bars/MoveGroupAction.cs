/*
 * A DevExpress collection action that moves an existing ribbon page group to the target group
 * collection. It takes the group off its current page before adding it to the target. If the
 * collection or element has any other type, nothing happens.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Ribbon;
using System.Windows;

namespace Core.GUI.CustomDevExpress.Bars
{
   public class MoveGroupAction : CollectionAction
   {
      protected override void ExecuteCore(DependencyObject context)
      {
         var ribbonPageGroupCollection = (this as ICollectionAction)?.Collection as RibbonPageGroupCollection;
         var ribbonPageGroup = (this as ICollectionAction)?.Element as RibbonPageGroup;

         if (ribbonPageGroup != null && ribbonPageGroupCollection != null)
         {
            //RibbonPageGroup will always be added to ribbonPageGroupCollection
            ribbonPageGroup.Page.Groups.Remove(ribbonPageGroup);
            ribbonPageGroupCollection.Add(ribbonPageGroup);
         }
      }
   }
}

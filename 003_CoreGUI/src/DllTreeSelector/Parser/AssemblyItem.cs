/*
 * Describes one node of the assembly tree, such as a class, method or parameter, with its display
 * name, icon, reflection data and parent. TypeName is copied from the enum once in the constructor
 * and is not updated by later sets of Type. ParentId is always read live from Parent.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Media;

namespace Core.GUI.DllTreeSelector.Parser
{
    public class AssemblyItem
    {
        #region Properties
        public string Name { get; set; }
        public AssemblyItemTypeEnum Type { get; set; }
        public string TypeName { get; set; }
        public string Id { get; set; }
        public AssemblyItem Parent { get; set; }
        public string ParentId { get { return Parent?.Id; } }
        /// <summary>
        /// The parser in this namespace never fills ChildNodes; its tree is expressed only through
        /// Parent links.
        /// </summary>
        public HashSet<AssemblyItem> ChildNodes { get; set; }
        public MethodInfo AssemblyInformation { get; set; }
        public TypeInfo TypeInfoOwner { get; set; }
        public ImageSource Icon { get; set; }
        #endregion Properties

        public AssemblyItem(string name, AssemblyItemTypeEnum type, string id, ImageSource icon, AssemblyItem parent, MethodInfo assemblyInformation = null, TypeInfo typeInfoOwner = null)
        {
            this.Name = name;
            this.Type = type;
            this.TypeName = type.ToString();
            this.Id = id;
            this.Icon = icon;
            this.Parent = parent;
            this.AssemblyInformation = assemblyInformation;
            this.TypeInfoOwner = typeInfoOwner;
        }
    }
}

// Stand-in for DevExpress.Mvvm.DataAnnotations.ImageAttribute, written from its caller in this
// tree (003_CoreGUI EnumToAnotationValueConverter), which reads ImageUri off an enum member.
using System;

namespace DevExpress.Mvvm.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ImageAttribute : Attribute
    {
        public ImageAttribute(string imageUri)
        {
            ImageUri = imageUri;
        }

        public string ImageUri { get; private set; }
    }
}

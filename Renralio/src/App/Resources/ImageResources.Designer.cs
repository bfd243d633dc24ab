using System.Globalization;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Resources;

namespace App.Resources
{
    [DebuggerNonUserCode()]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed class ImageResources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal ImageResources(){}

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager{get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager resourceManager = new ResourceManager(EmbeddedData.bz(2563), typeof (ImageResources).Assembly);
                    resourceMan = resourceManager;
                }
                return resourceMan;
            }}

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture{get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }}

        internal static System.IO.UnmanagedMemoryStream RawStream{get
            {
                return ResourceManager.GetStream(EmbeddedData.bz(2570), resourceCulture);
            }}

        internal static System.Drawing.Bitmap Admin16{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2581), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap Close16{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2596), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap Database_add32{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2611), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap Database16{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2640), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap Edit16{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2661), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap Edit32{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2674), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap Email16{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2687), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap Home16{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2702), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap Information16{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2715), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap License16{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2742), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap Logo_CHUAN_3{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2761), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap Phone16{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2786), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap QBM256{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2801), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap SendMail16{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2814), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap Special16{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2835), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap Success16{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2854), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap Table16{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2873), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap ToolDraw16{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2888), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap View16{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2909), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}

        internal static System.Drawing.Bitmap Website16{get
            {
                object @object = ResourceManager.GetObject(EmbeddedData.bz(2922), resourceCulture);
                return (System.Drawing.Bitmap) @object;
            }}
    }
}

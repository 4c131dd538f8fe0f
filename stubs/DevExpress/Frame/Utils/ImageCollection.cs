// Stand-in for DevExpress Utils (not served): image collection and graphics cache on plain GDI+.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class Images : IEnumerable<Image>
    {
        readonly List<Image> list = new List<Image>();
        readonly List<string> keys = new List<string>();

        public int Count => list.Count;
        public Image this[int index] => index >= 0 && index < list.Count ? list[index] : null;
        public int Add(Image image) { list.Add(image); keys.Add(""); return list.Count - 1; }
        public void Clear() { list.Clear(); keys.Clear(); }
        public void SetKeyName(int index, string name)
        {
            while (keys.Count <= index) keys.Add("");
            keys[index] = name;
        }
        public IEnumerator<Image> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    // Designer resource value of an image collection. In a .resx it is written as text:
    // "<count>" or "<count>;<width>x<height>" (blank placeholder images of that size).
    [Serializable, TypeConverter(typeof(ImageCollectionStreamerConverter))]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer(int count, Size size) { Count = count; Size = size; }
        public int Count { get; }
        public Size Size { get; }
    }

    public class ImageCollectionStreamerConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) =>
            sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (!(value is string s)) return base.ConvertFrom(context, culture, value);
            string[] parts = s.Split(';');
            Size size = new Size(16, 16);
            if (parts.Length > 1)
            {
                string[] wh = parts[1].Split('x');
                size = new Size(int.Parse(wh[0], CultureInfo.InvariantCulture), int.Parse(wh[1], CultureInfo.InvariantCulture));
            }
            return new ImageCollectionStreamer(int.Parse(parts[0].Trim(), CultureInfo.InvariantCulture), size);
        }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        ImageList imageList;

        public ImageCollection(IContainer container) { container?.Add(this); }

        public Images Images { get; } = new Images();
        public Size ImageSize { get; set; } = new Size(16, 16);

        public ImageCollectionStreamer ImageStream
        {
            get => new ImageCollectionStreamer(Images.Count, ImageSize);
            set
            {
                Images.Clear();
                imageList = null;
                if (value == null) return;
                ImageSize = value.Size;
                for (int i = 0; i < value.Count; i++) Images.Add(new Bitmap(value.Size.Width, value.Size.Height));
            }
        }

        // The same images as a WinForms ImageList (for TreeView/ListView/ToolStrip hosts).
        public ImageList ImageList
        {
            get
            {
                if (imageList == null || imageList.Images.Count != Images.Count)
                {
                    imageList = new ImageList { ImageSize = ImageSize, ColorDepth = ColorDepth.Depth32Bit };
                    foreach (Image img in Images) imageList.Images.Add(img ?? new Bitmap(ImageSize.Width, ImageSize.Height));
                }
                return imageList;
            }
        }

        internal static Image GetImage(object images, int index)
        {
            if (images is ImageCollection ic) return ic.Images[index];
            if (images is ImageList il) return index >= 0 && index < il.Images.Count ? il.Images[index] : null;
            if (images is Images im) return im[index];
            return null;
        }

        public static void DrawImageListImage(object cache, object images, int index, Rectangle bounds)
        {
            Graphics g = cache as Graphics ?? (cache as Drawing.GraphicsCache)?.Graphics;
            Image img = GetImage(images, index);
            if (g != null && img != null) g.DrawImage(img, bounds);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ProgressAnimationMode { Default, Cycle, PingPong }

    // Paint context handed to custom-draw events.
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
    }
}

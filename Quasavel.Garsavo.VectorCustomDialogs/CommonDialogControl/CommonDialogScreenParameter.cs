using System.Windows;

namespace Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl
{
    /// <summary>
    /// The window size of a dialog from the caller's height and width. A height or width of 0 or
    /// less leaves that side to the content. A fixed size keeps a given side at its value.
    /// </summary>
    public class CommonDialogScreenParameter
    {
        public CommonDialogScreenParameter(int height, int width, bool fixedSize)
        {
            var hasHeight = height > 0;
            var hasWidth = width > 0;

            Height = hasHeight ? height : double.NaN;
            Width = hasWidth ? width : double.NaN;
            SizeToContent = hasHeight
                ? (hasWidth ? SizeToContent.Manual : SizeToContent.Width)
                : (hasWidth ? SizeToContent.Height : SizeToContent.WidthAndHeight);

            MinHeight = fixedSize && hasHeight ? height : 0;
            MaxHeight = fixedSize && hasHeight ? height : double.PositiveInfinity;
            MinWidth = fixedSize && hasWidth ? width : 0;
            MaxWidth = fixedSize && hasWidth ? width : double.PositiveInfinity;
        }

        public SizeToContent SizeToContent { get; }

        public double Height { get; }

        public double Width { get; }

        public double MaxHeight { get; }

        public double MaxWidth { get; }

        public double MinHeight { get; }

        public double MinWidth { get; }
    }
}

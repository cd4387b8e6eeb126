// Stand-in for Quasavel.Toolbox.WPF.Images, which no registry serves: the sizes of the icon set,
// each a folder of it. Small is the 16x16 folder.
namespace Quasavel.Toolbox.WPF.Images
{
    public enum IconResolution
    {
        Resolution16x16,
        Resolution22x22,
        Resolution32x32,
        Resolution64x64,
        Resolution128x128,
        Small
    }
}

// Stand-in for Quasavel.Toolbox.WPF.Images: the icons of the icon set. A name Group_Icon is the
// file Group\Icon.png of a size folder; a name without an underscore lies in the size folder.
namespace Quasavel.Toolbox.WPF.Images
{
    public enum IconType
    {
        Messageboxes_DialogError,
        Messageboxes_DialogInformation,
        Messageboxes_DialogQuestion,
        Messageboxes_DialogWarning,
        Actions_DialogCancelDiscard,
        Actions_Remove,
        Quasavel_Quasavel,
        Liquidhandling_MLStarDispense,
        StatusLED_StatusGreen,
        StatusLED_StatusYellow,
        StatusLED_StatusRed,
        ChevronUp,
        ChevronDown
    }
}

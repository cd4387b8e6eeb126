/*
 * A plain pair of a numeric ID and a display label.
 */
namespace Quasavel.Garsavo.VectorCustomDialogs.Helper.ViewModels
{
    public class ListSelectHelper
    {
        public int ID { get; set; }

        public string Label { get; set; }
    }
}

using CoreNET.Common.Base;

namespace Talteno.Valid49.BO
{
    public class TreeViewObject
    {
        // The data control for a named tree object; null when no name is given.
        public IDataControl GetDao(string name)
        {
            return string.IsNullOrEmpty(name) ? null : new BaseDataControl();
        }
    }
}

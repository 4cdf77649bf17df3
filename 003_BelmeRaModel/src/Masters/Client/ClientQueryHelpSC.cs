/*
 * Holds one branch lookup entry, a code and a name, both strings passed to the inherited SetValue
 * with an explicit string type argument and the property name.
 */
namespace BelmeRa.Model.Masters.Client
{
   public class ClientQueryHelpSC: ModelBase<ClientQueryHelpSC>
    {
        private string _CBRANCHCODE;
        public string CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set { this.SetValue<string>(ref _CBRANCHCODE, value, "CBRANCHCODE"); }
        }

        private string _CBRANCHNAME;
        public string CBRANCHNAME
        {
            get { return _CBRANCHNAME; }
            set { this.SetValue<string>(ref _CBRANCHNAME, value, "CBRANCHNAME"); }
        }
    }
}

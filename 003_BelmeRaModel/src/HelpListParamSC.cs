/*
 * Carries the parameters of a help-list lookup: firm number, search text, search option and the
 * ICSLQUERY string. It is a plain holder with no base class and no SetValue calls, so setting a
 * property only changes its field. The constructor overloads set the firm number together with any
 * mix of search text and search option.
 */
namespace BelmeRa.Model
{
    public class HelpListParamSC
    {
        private int _FirmNumber;
        /// <summary>
        /// Holds SearchType's zero value when no constructor sets it.
        /// </summary>
        private SearchType _SearchOption;
        /// <summary>
        /// Starts empty rather than null, though the setter accepts null.
        /// </summary>
        private string _HelpString = string.Empty;
        private string _ICSLQUERY = string.Empty;

        public HelpListParamSC()
        {

        }

        public HelpListParamSC(int vFirmNumber)
        {
            _FirmNumber = vFirmNumber;
        }

        public HelpListParamSC(int vFirmNumber, SearchType vSearchOption)
        {
            _FirmNumber = vFirmNumber;
            _SearchOption = vSearchOption;
        }

        public HelpListParamSC(int vFirmNumber, string vHelpString)
        {
            _FirmNumber = vFirmNumber;
            _HelpString = vHelpString;
        }

        public HelpListParamSC(int vFirmNumber, string vHelpString, SearchType vSearchOption)
        {
            _FirmNumber = vFirmNumber;
            _SearchOption = vSearchOption;
            _HelpString = vHelpString;
        }


        public int FirmNumber
        {
            get { return _FirmNumber; }
            set { _FirmNumber = value; }
        }

        public string HelpString
        {
            get { return _HelpString; }
            set { _HelpString = value; }
        }

        public SearchType SearchOption
        {
            get { return _SearchOption; }
            set { _SearchOption = value; }
        }

        public string ICSLQUERY
        {
            get { return _ICSLQUERY; }
            set { _ICSLQUERY = value; }
        }
    }
}

/*
 * Extends ReportBaseSC with the Excel options a client query report uses: an export flag, an
 * option string, a selected name with its boolean state, and a check value. Each setter hands its
 * field, value and property name to SetValue, and none validates its input.
 */
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.Masters.Client
{
    public class ClientQueryDataSC : ReportBaseSC
    { private bool _Isexcel;
        /// <summary>
        /// Defaults to false, so export stays off until a caller sets it.
        /// </summary>
        public bool Isexcel
        {
            get { return _Isexcel; }
            set { SetValue(ref _Isexcel, value, "Isexcel"); }
        }

        private string _Cexceloption;
        public string Cexceloption
        {
            get { return _Cexceloption; }
            set { SetValue(ref _Cexceloption, value, "Cexceloption"); }
        }

        private string _cExcelSelName;
        public string cExcelSelName
        {
            get { return _cExcelSelName; }
            set { SetValue(ref _cExcelSelName, value, "cExcelSelName"); }
        }

        private bool _cExcelSelValue;
        public bool cExcelSelValue
        {
            get { return _cExcelSelValue; }
            set { SetValue(ref _cExcelSelValue, value, "cExcelSelValue"); }
        }

        private string _cCheckValue;
        public string cCheckValue
        {
            get { return _cCheckValue; }
            set { SetValue(ref _cCheckValue, value, "cCheckValue"); }
        }

      
    }
}

/*
 * Passes a TempODINFileSC request for the current user to ExportODINFileDAL and returns the DAL's
 * result string, with the file name coming back through an out parameter.
 */
namespace BLL.File
{
    public sealed class ExportODINFileBLL
    {
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public ExportODINFileBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public string ExportODINFile(Model.Export.TempODINFileSC vTempODINFileSC, out string vFileName)
        {
            // Assigned first so it can be passed by ref to the DAL.
            vFileName = string.Empty;
            string mFileName = string.Empty;

            DAL.File.ExportODINFileDAL ExportODINFileDALObj = new DAL.File.ExportODINFileDAL(this.CurrUserObj);

            mFileName = ExportODINFileDALObj.ExportODINFile(vTempODINFileSC, ref vFileName);


            return mFileName;
        }
    }
}

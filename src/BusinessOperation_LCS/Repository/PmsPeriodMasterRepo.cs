/*
 * Returns, as a DataTable, what GetAllPmsPeriod yields through a PmsPeriodReporsitory created in
 * the constructor; no parameters or filtering are involved.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;

namespace BusinessOperation_LCS.Repository
{
    public class PmsPeriodMasterRepo
    {
         private PmsPeriodReporsitory _IpmsPeriodGetData;

        public PmsPeriodMasterRepo()
        {
            _IpmsPeriodGetData = new PmsPeriodReporsitory();
        }
        public DataTable GetAllPmsPeriodMaster()
        {
            return _IpmsPeriodGetData.GetAllPmsPeriod();
        }
        
    }
}

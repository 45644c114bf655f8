/*
 * Forwards inter-storage transfer work to PmsProductInterStorageTransferRepository instances
 * created in the constructor. This covers storage locations, batch and product lookups, freezer
 * and tooltip data, transfer listings, QA review and stock checks, unit details and print data.
 * Results come back unchanged, including the strings from the check methods.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;

namespace BusinessOperation_LCS.Repository
{
    public class PmsProductInterStorageTransferRepo
    {
        private PmsProductInterStorageTransferRepository _pmsProductInterStorageTransferGetData;
        /// <summary>
        /// A second, separate instance of the same repository type, used only by the print method;
        /// every other method goes through the first field.
        /// </summary>
        private PmsProductInterStorageTransferRepository _pmsProductInterStorageTransferPrintData;


        public PmsProductInterStorageTransferRepo()
        {
            _pmsProductInterStorageTransferGetData = new PmsProductInterStorageTransferRepository();
            _pmsProductInterStorageTransferPrintData = new PmsProductInterStorageTransferRepository();
        }

        public DataTable FromStorageLocationRepo()
        {
            return _pmsProductInterStorageTransferGetData .FromStorageLocation();
        }

        /// <summary>
        /// Storage type id and location code pass through as strings, in that order, to
        /// ToStorageLocationMaster; FromStorageLocationRepo above takes no arguments.
        /// </summary>
        public DataTable ToStorageLocationRepo(string nStorageTypeId, string vLocationCode)
        {
            return _pmsProductInterStorageTransferGetData.ToStorageLocationMaster(nStorageTypeId, vLocationCode);
        }

        public DataTable GetBatchLotNoRepoMaster(string id, string projectno)
        {
            return _pmsProductInterStorageTransferGetData.GetBatchLotNo(id, projectno);
        }

        public DataTable GetProductNameRepoMaster(string id)
        {
            return _pmsProductInterStorageTransferGetData.GetProductNameRepoMaster(id);
        }

        public DataTable GetFreeZerRepoMaster()
        {
            return _pmsProductInterStorageTransferGetData.GetFreezerDataMaster();
        }

        public DataTable GetTooltipDataRepoMaster(string projectid)
        {
            return _pmsProductInterStorageTransferGetData.GetToolTipData(projectid);
        }

        public DataTable GetProductInterStorageTransferDataRepoMaster(ProjectDetailDTO ProjectDetailDTO)
        {
            return _pmsProductInterStorageTransferGetData.GetProductInterStorageTransferDataRepository(ProjectDetailDTO);
        }

        //this is CheckQA for Study and Project_Code wise
        public string CheckIsQAReviewDone(PmsStudyProductReceiptDTO objPmsStudyProductReceipt)
        {
            // Returns the data layer's string as is; interpreting the QA review status is left to
            // the caller.
            return _pmsProductInterStorageTransferGetData.CheckIsQAReviewDone(objPmsStudyProductReceipt);
        }

        public string GetUnitDetailRepo(PmsStudyProductReceiptDTO ObjProductReceiptMaster)
        {
            return _pmsProductInterStorageTransferGetData.GetUnitDetailRepository(ObjProductReceiptMaster);
        }

        public string CheckAvailableStock(PmsStudyProductReceiptDTO objProductreceipt)
        {
            // Stock availability comes back as a string from CheckAvailableStock; no comparison
            // against a requested quantity happens here.
            return _pmsProductInterStorageTransferGetData.CheckAvailableStock(objProductreceipt);
        }

        public DataTable PrintProductInterStorageTransferDataRepoMaster(PrintDTO PrintDTO)
        {
            return _pmsProductInterStorageTransferPrintData.PrintProductInterStorageTransferDataRepository(PrintDTO);
        }


    }
}

/*
 * Forwards product dispense work to a PmsProductDispenseRepository created in the constructor.
 * This includes period counts, activity lists, dosing and dispense details by period, day and
 * dose, barcode print data, blinded-study authorization, QA approval, and combinational records
 * with their audit trail. Each method passes its arguments through unchanged and returns the data
 * layer's result as is, with no validation or exception handling.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;
using System.Collections.Generic;

namespace BusinessOperation_LCS.Repository
{
   public class PmsProductDispenseMasterRepo
    {
        private PmsProductDispenseRepository _objpmsdispenseRepository;

        public PmsProductDispenseMasterRepo()
        {
            _objpmsdispenseRepository = new PmsProductDispenseRepository();

        }

        public DataTable GetNoOfPeriods(string vWorkSpaceId)
        {
            return _objpmsdispenseRepository.GetNoOfPeriodsByProjectNo(vWorkSpaceId);
        }

        /// <summary>
        /// The only method here that returns a typed sequence of vActivity instead of a DataTable;
        /// the sequence comes straight from GetActivityListRepocitory.
        /// </summary>
        public IEnumerable<vActivity> GetActivityListRepo(string id , int iPeriod)
        {
            return _objpmsdispenseRepository.GetActivityListRepocitory(id,iPeriod);
        }

        public DataTable GetDosingDetailRepo(string id, int iPeriod, int iNodeId)
        {
            return _objpmsdispenseRepository.GetDosingDetail(id, iPeriod, iNodeId);
        }

        /// <summary>
        /// id, period, day number and dose number go to GetDispenseDetail in that order.
        /// GetDosingDetailRepo above takes a node id alongside the period instead.
        /// </summary>
        public DataTable GetDispenseDetailRepo(string id, int iPeriod, int iDayNo, int iDoseNo)
        {
            return _objpmsdispenseRepository.GetDispenseDetail(id, iPeriod, iDayNo, iDoseNo);
        }

        public DataTable GetDetailForBarcodePrintRepo(PmsProductDispenseDTO objpms)
        {
            return _objpmsdispenseRepository.GetDispenseDetailForBarcodePrint(objpms);
        }

        public DataTable GetProductDetailByProjectNoRepo(PmsProductDispenseDTO objpms)
        {
            return _objpmsdispenseRepository.GetProductDetailByProject(objpms);
        }

        public DataTable DispenseAuthorizationforBlindedStudy(DispenseAuthorizationforBlindedStudy objDispenseAuto)
        {
            return _objpmsdispenseRepository.DispenseAuthorizationforBlindedStudy(objDispenseAuto);
        }

        /// <summary>
        /// QA approval takes a ProductReceiptSelectioNData object rather than a dispense DTO, and
        /// returns the data layer's string unchanged.
        /// </summary>
        public string Insert_ProductDispenseQAApprove(ProductReceiptSelectioNData ProductReceiptSelectioNData)
        {
            return _objpmsdispenseRepository.Insert_ProductDispenseQAApprove(ProductReceiptSelectioNData);
        }

        // For Row 1 and dataGridBottom
        public DataTable PmsProductDuringDispense(PmsProductDispenseDTO objpms)
        {
            return _objpmsdispenseRepository.PmsProductDuringDispense(objpms);
        }

        #region --For Row 2--

        /// <summary>
        /// Here also using the Outer barcode
        /// </summary>
        public DataTable GetInfoFromOuterBarcode(PmsProductDispenseDTO objpms)
        {
            return _objpmsdispenseRepository.GetInfoFromOuterBarcode(objpms);
        }
        #endregion
        #region --For Row 3--
        /// <summary>
        /// Here also using the Outer barcode
        /// </summary>
        public DataTable PmsGetInfoForCombinational(PmsProductDispenseDTO objpms)
        {
            return _objpmsdispenseRepository.PmsGetInfoForCombinational(objpms);
        } 

        

        /// <summary>
        /// The whole list is handed over in one call, so the same List instance reaches
        /// InsertCombinationalInfo; an empty or null list is not checked here.
        /// </summary>
        public string InsertCombinationalInfo(List<combinational> objpms)
        {
            return _objpmsdispenseRepository.InsertCombinationalInfo(objpms);
        }
        public DataTable CombinationalInfo(combinational objpms)
        {
            return _objpmsdispenseRepository.CombinationalInfo(objpms);
        }
        /// <summary>
        /// Audit trail reads take a single combinational object, the same type used for inserts and
        /// lookups.
        /// </summary>
        public DataTable AuditTrail(combinational objpms)
        {
            return _objpmsdispenseRepository.AuditTrail(objpms);
        }

        #endregion
    }
}

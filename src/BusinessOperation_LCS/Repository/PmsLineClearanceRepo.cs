/*
 * Forwards line clearance work to a PmsLineClearanceRepository created in the constructor: reading
 * clearance data, recording a clearance, recording a QA clearance and reading the audit trail.
 * Results are returned unchanged.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;

namespace BusinessOperation_LCS.Repository
{
  public  class PmsLineClearanceRepo
    {
        private DatabaseOperation_LCS.Contract.PmsLineClearanceRepository _objpmsLineClearanceRepository;

        public PmsLineClearanceRepo()
        {
            _objpmsLineClearanceRepository = new DatabaseOperation_LCS.Contract.PmsLineClearanceRepository();

        }
        public DataSet GetLineClearanceData(PmsLineClearanceDTO objpms)
        {
            return _objpmsLineClearanceRepository.GetLineClearanceData(objpms);
        }

        /// <summary>
        /// The regular and QA inserts take the same PmsLineClearanceDTO but call separate
        /// data-layer methods, so the caller chooses which record is written by choosing the
        /// method.
        /// </summary>
        public string InsertPmsLineClearance(PmsLineClearanceDTO objpms)
        {
            return _objpmsLineClearanceRepository.InsertPmsLineClearance(objpms);
        }

        public string InsertPmsLineClearanceForQA(PmsLineClearanceDTO objpms)
        {
            return _objpmsLineClearanceRepository.InsertPmsLineClearanceForQA(objpms);
        }

        public DataTable LineClearanceAuditData(PmsLineClearanceDTO objpms)
        {
            return _objpmsLineClearanceRepository.LineClearanceAuditData(objpms);
        }
    }
    }

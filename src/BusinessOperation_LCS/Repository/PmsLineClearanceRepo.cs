using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;

namespace BusinessOperation_LCS.Repository
{
  /// <summary>
  /// Line clearance has two write paths: a general one and a QA one; this class does not enforce
  /// any order between them.
  /// </summary>
  public  class PmsLineClearanceRepo
    {
        private DatabaseOperation_LCS.Contract.PmsLineClearanceRepository _objpmsLineClearanceRepository;

        public PmsLineClearanceRepo()
        {
            _objpmsLineClearanceRepository = new DatabaseOperation_LCS.Contract.PmsLineClearanceRepository();

        }
        /// <summary>
        /// Returns a DataSet, so the screen may read several tables from one call.
        /// </summary>
        public DataSet GetLineClearanceData(PmsLineClearanceDTO objpms)
        {
            DataSet ds;

            ds = _objpmsLineClearanceRepository.GetLineClearanceData(objpms);
            return ds;
        }

        public string InsertPmsLineClearance(PmsLineClearanceDTO objpms)
        {
            string res;
            res = _objpmsLineClearanceRepository.InsertPmsLineClearance(objpms);
            return res;
        }

        /// <summary>
        /// QA entry is a separate data-layer call; calling the general insert does not cover it.
        /// </summary>
        public string InsertPmsLineClearanceForQA(PmsLineClearanceDTO objpms)
        {
            string res;
            res = _objpmsLineClearanceRepository.InsertPmsLineClearanceForQA(objpms);
            return res;
        }

        public DataTable LineClearanceAuditData(PmsLineClearanceDTO objpms)
        {
            DataTable dt;
            dt = _objpmsLineClearanceRepository.LineClearanceAuditData(objpms);
            return dt;
        }
    }
    }

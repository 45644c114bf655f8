/*
 * Routes transporter saves, listings, single-record lookups and audit trail reads to a
 * PmsTransporterRepository created in the constructor, and returns each result unchanged.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;

namespace BusinessOperation_LCS.Repository
{
   public class PmsTransporterMasterRepo
    {
        private PmsTransporterRepository _ObjTransportRepo;
        public PmsTransporterMasterRepo()
        {
            this._ObjTransportRepo = new PmsTransporterRepository();
        }
        public string InsertPMSTransportMasterRepo(PmsTransporterDTO ObjTransport)
        {

          return _ObjTransportRepo.InsertDataPmsTransporter(ObjTransport);
        }

        /// <summary>
        /// The full listing takes a PmsTransporterDTO, while the id-wise and audit methods below
        /// take the transporter id as a string.
        /// </summary>
        public DataTable GetAllTransportDataMaster(PmsTransporterDTO ObjPmsTransporter)
        {
            return _ObjTransportRepo.GetTransporterRepo(ObjPmsTransporter);
        }

        public DataTable GetAllTransportDataMasterIDWise(string transportid)
        {
            return _ObjTransportRepo.GetTransporterDataRepo(transportid);
        }
        public DataTable GetAllAuditTrailMasterRepo(string transportid)
        {
            return _ObjTransportRepo.GetAuditTrailRepo(transportid);
        }
    }
}

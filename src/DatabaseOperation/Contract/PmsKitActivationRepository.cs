/*
 * Lists a product's inactive kits in a workspace, activates one kit by number, and reads that
 * kit's history rows. Each is a single DbHelper call on StudyProductKitMst.
 */
using BusinessDTO;
using System;
using System.Data;

namespace DatabaseOperation.Contract
{
    public class PmsKitActivationRepository
    {
        public DataTable GetInActiveKitDtl(int nProductNo, string vWorkSpaceID)
        {
            return DbHelper.Table("SELECT * FROM StudyProductKitMst WHERE nProductNo = $1 AND vWorkSpaceID = $2 AND cActiveFlag = 'N' ORDER BY nKitNo", nProductNo, vWorkSpaceID);
        }

        /// <summary>
        /// The update matches on nKitNo alone, so it also rewrites remarks on a kit that is already
        /// active. It returns the kit number as text, or an empty string when no row matched.
        /// </summary>
        public string Update_KitActivation(PmsKitActivationDTO PmsKitActivationDTO)
        {
            return Convert.ToString(DbHelper.Scalar("UPDATE StudyProductKitMst SET cActiveFlag = 'Y', vRemarks = $2, iModifyBy = $3, dModifyOn = clock_timestamp() WHERE nKitNo = $1 RETURNING nKitNo",
                PmsKitActivationDTO.nKitNo, PmsKitActivationDTO.vRemarks, PmsKitActivationDTO.iModifyBy));
        }

        public DataTable KitActivation_Audit(PmsKitActivationDTO PmsKitActivationDTO)
        {
            // This reads StudyProductKitMst_History rows whose nKitNo text equals the kit number,
            // oldest first.
            return DbHelper.Audit("StudyProductKitMst", "nKitNo", PmsKitActivationDTO.nKitNo);
        }
    }
}

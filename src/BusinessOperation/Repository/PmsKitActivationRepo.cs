/*
 * Forwards kit activation requests to a PmsKitActivationRepository that each instance creates in
 * its constructor, and returns the data layer's tables and strings unchanged. No method checks its
 * arguments or catches errors, so nulls reach the data layer and its exceptions reach the caller.
 */
using DatabaseOperation.Contract;
using System.Data;
using BusinessDTO;

namespace BusinessOperation.Repository
{
    public class PmsKitActivationRepo
    {
        private PmsKitActivationRepository _pmsKitActivationRepository;

        public PmsKitActivationRepo()
        {
            _pmsKitActivationRepository = new PmsKitActivationRepository();
        }

        public DataTable GetInActiveKitDtl(int nProductNo,string vWorkSpaceID)
        {
            return _pmsKitActivationRepository.GetInActiveKitDtl(nProductNo, vWorkSpaceID);
        }


        public string Update_KitActivation(PmsKitActivationDTO PmsKitActivationDTO)
        {
            return _pmsKitActivationRepository.Update_KitActivation(PmsKitActivationDTO);
        }

        public DataTable KitActivation_Audit(PmsKitActivationDTO PmsKitActivationDTO)
        {
            return _pmsKitActivationRepository.KitActivation_Audit(PmsKitActivationDTO);
        }
    }
}


/*
 * Holds the kit, remarks and user that PmsKitActivationRepository's activation update and audit
 * read.
 */
namespace BusinessDTO
{
    public class PmsKitActivationDTO
    {
        public int nKitNo { get; set; }
        public string vRemarks { get; set; }
        public int iModifyBy { get; set; }
    }
}

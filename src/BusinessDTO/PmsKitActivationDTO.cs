using System;

namespace BusinessDTO
{
    public class PmsKitActivationDTO
    {
        public int nKitNo { get; set; }
        public string vRemarks { get; set; }
        public int iModifyBy { get; set; }
        public DateTime dModifyOn { get; set; }
    }
}

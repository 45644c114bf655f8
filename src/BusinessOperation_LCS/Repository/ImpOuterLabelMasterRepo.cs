/*
 * Hands an IMPOuterLabel request to an ImpOuterLabelRepository that each instance creates for
 * itself, and returns its DataTable as is, with no checks or error handling in between.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;

namespace BusinessOperation_LCS.Repository
{
    public class ImpOuterLabelMasterRepo
    {
        private ImpOuterLabelRepository _pmsImpOuterLabel;
        public ImpOuterLabelMasterRepo()
        {
            _pmsImpOuterLabel = new ImpOuterLabelRepository();
        }

        public DataTable ImpOuterLabelDetail(IMPOuterLabel objIMPOuterLabel)
        {
           return _pmsImpOuterLabel.ImpOuterLabelDetail(objIMPOuterLabel);
        }

    }
}

/*
 * Forwards product dispatch lookups (document types, dispatch data and target project numbers) to
 * a PmsProductDispatchRepository created in the constructor, and returns results unchanged.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;


namespace BusinessOperation_LCS.Repository
{
    public class PmsProductDispatchRepo 
    {
        private PmsProductDispatchRepository _PmsProductDispatch;
        public PmsProductDispatchRepo()
        {
            _PmsProductDispatch = new PmsProductDispatchRepository();
        }
        public DataTable GetDocTypeRepo()
        {
            return _PmsProductDispatch.GetDocTypeRepository();
        }

        public DataTable ProductDispatchData(ProjectDispatchDTO ProjectDispatchDTO)
        {
            return _PmsProductDispatch.GetProductDispatchData(ProjectDispatchDTO);
        }

        #region Getting all not dispatch project no in dropdown
        /// <summary>
        /// Returns a DataSet from GetToProjectNoRepository rather than a single DataTable, so
        /// callers pick the table they need from it.
        /// </summary>
        public DataSet GetToProjectNoRepo(ProjectDispatchDTO objProjectDispatchDTO)
        {
            return _PmsProductDispatch.GetToProjectNoRepository(objProjectDispatchDTO);
        }
        #endregion

    }
}

/*
 * Keeps three small masters: storage types, units of stock and transporters. Each has a save
 * through DbHelper.Save keyed by its id, list or single-row reads, and an audit-trail read by key.
 */
using BusinessDTO_LCS;
using DatabaseOperation.Contract;
using System.Data;

namespace DatabaseOperation_LCS.Contract
{
    public class PmsStorageTypeRepository
    {
        public string InsertStorageTypeRepo(PmsStorageTypeDTO type)
        {
            return DbHelper.Save("StorageTypeMst", "nStorageTypeNo", type.nStorageTypeNo, "vStorageType,cFreezerFlag,cActiveFlag,iModifyBy", type.vStorageType, type.cFreezerFlag, type.cActiveFlag, type.iModifyBy);
        }

        /// <summary>The storage type with the id, or all of them for id 0.</summary>
        public DataTable GetStroageTypeRepo(string id)
        {
            // The match is on text, so '0' returns every type and '3' returns type 3, while '03'
            // matches nothing.
            return DbHelper.Table("SELECT * FROM StorageTypeMst WHERE $1 IN ('0', nStorageTypeNo::text) ORDER BY nStorageTypeNo", id);
        }

        public DataTable GetStorageTypeAuditRepo(string nStorageTypeID)
        {
            return DbHelper.Audit("StorageTypeMst", "nStorageTypeNo", nStorageTypeID);
        }
    }

    public class PmsUnitofStockRepository
    {
        public string InsertEditUnitofStockMasterRepo(UnitofStockDTO unit)
        {
            return DbHelper.Save("UnitOfStockMst", "nUnitofStockID", unit.nUnitofStockID, "vUnitofStock,cActiveFlag,iModifyBy", unit.vUnitofStock, unit.cActiveFlag, unit.iModifyBy);
        }

        public DataTable GetUnitofStockRepo(UnitofStockDTO unit)
        {
            return DbHelper.Table("SELECT * FROM UnitOfStockMst WHERE cActiveFlag = $1 ORDER BY vUnitofStock", unit.cActiveFlag);
        }

        public DataTable GetUnitofStockAuditRepo(string nUnitofStockID)
        {
            // Same audit read as for storage types, on UnitOfStockMst.
            return DbHelper.Audit("UnitOfStockMst", "nUnitofStockID", nUnitofStockID);
        }
    }

    public class PmsTransporterRepository
    {
        public string InsertDataPmsTransporter(PmsTransporterDTO transporter)
        {
            return DbHelper.Save("TransporterMst", "nTransporterNo", transporter.nTransporterNo, "vTransporterName,vContactNo,cActiveFlag,iModifyBy",
                transporter.vTransporterName, transporter.vContactNo, transporter.cActiveFlag, transporter.iModifyBy);
        }

        public DataTable GetTransporterRepo(PmsTransporterDTO transporter)
        {
            // Returns only transporters whose active flag equals the DTO's.
            return DbHelper.Table("SELECT * FROM TransporterMst WHERE cActiveFlag = $1 ORDER BY vTransporterName", transporter.cActiveFlag);
        }

        public DataTable GetTransporterDataRepo(string transportid)
        {
            // The id text is cast to int in the query, so it must hold a whole number.
            return DbHelper.Table("SELECT * FROM TransporterMst WHERE nTransporterNo = $1::int", transportid);
        }

        public DataTable GetAuditTrailRepo(string transportid)
        {
            // History of one transporter by key, read through DbHelper.Audit like the other
            // masters.
            return DbHelper.Audit("TransporterMst", "nTransporterNo", transportid);
        }
    }
}

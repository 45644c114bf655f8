// Creates a storage type and a storage location through the LCS facades, lists both and prints
// the location's audit trail. Runs against the database of setup-db.sh.
using BusinessDTO_LCS;
using BusinessOperation_LCS.Repository;
using System;
using System.Data;

PmsStorageTypeMasterRepo types = new PmsStorageTypeMasterRepo();
string type = types.InsertEditStorageType(new PmsStorageTypeDTO { vStorageType = "Freezer -20 C", cFreezerFlag = "Y", cActiveFlag = "Y", iModifyBy = 1 });
PmsStorageLOCMasterRepo locations = new PmsStorageLOCMasterRepo();
PmsStorageLocationDTO location = new PmsStorageLocationDTO { vLocationCode = "F-" + type, vLocationName = "Freezer room", nStorageTypeNo = int.Parse(type), cActiveFlag = "Y", iModifyBy = 1 };
location.nStorageLocationNo = int.Parse(locations.InsertPMSDataStorage(location));

Print("Storage type " + type, types.GetStorageTypeMasterRepo(type));
Print("Active storage locations", locations.GetAllPmsStorageMaster(location));
Print("Audit trail of location " + location.nStorageLocationNo, locations.GetSelectStorageAuditData(location.nStorageLocationNo.ToString()));

static void Print(string title, DataTable table)
{
    Console.WriteLine(title);
    foreach (DataRow row in table.Rows)
    {
        Console.WriteLine("  " + string.Join(" | ", row.ItemArray));
    }
}

using BusinessDTO;
using BusinessOperation.Repository;
using DatabaseOperation.Contract;
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Tests
{
    [Collection("db")]
    public class KitActivationTests
    {
        private static int Kit(string workspace, int product, string kitNo)
        {
            return (int)DbHelper.Scalar("INSERT INTO StudyProductKitMst (vWorkSpaceID, nProductNo, vKitNo) VALUES ($1, $2, $3) RETURNING nKitNo", workspace, product, kitNo);
        }

        private static string[] KitNos(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(row => (string)row["vKitNo"]).ToArray();
        }

        [Fact]
        public void ActivatedKitLeavesTheInactiveListAndIsAudited()
        {
            string workspace = Database.Key();
            int kit = Kit(workspace, 1, "K1");
            Kit(workspace, 1, "K2");
            PmsKitActivationRepo repo = new PmsKitActivationRepo();
            Assert.Equal(new[] { "K1", "K2" }, KitNos(repo.GetInActiveKitDtl(1, workspace)));

            PmsKitActivationDTO dto = new PmsKitActivationDTO { nKitNo = kit, vRemarks = "checked", iModifyBy = 5, dModifyOn = DateTime.Now };
            Assert.Equal(kit.ToString(), repo.Update_KitActivation(dto));

            Assert.Equal(new[] { "K2" }, KitNos(repo.GetInActiveKitDtl(1, workspace)));
            DataTable audit = repo.KitActivation_Audit(dto);
            Assert.Equal(new[] { "N", "Y" }, audit.Rows.Cast<DataRow>().Select(row => (string)row["cActiveFlag"]));
            Assert.Equal("checked", audit.Rows[1]["vRemarks"]);
            Assert.Equal(5, audit.Rows[1]["iModifyBy"]);
        }

        [Fact]
        public void KitOfAnotherProductOrWorkspaceIsNotListed()
        {
            string workspace = Database.Key();
            Kit(workspace, 1, "Mine");
            Kit(workspace, 2, "OtherProduct");
            Kit(Database.Key(), 1, "OtherWorkspace");
            Assert.Equal(new[] { "Mine" }, KitNos(new PmsKitActivationRepo().GetInActiveKitDtl(1, workspace)));
        }
    }
}

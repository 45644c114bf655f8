using BusinessDTO;
using BusinessOperation.Repository;

namespace Tests
{
    [Collection("db")]
    public class KitActivationTests
    {
        private static int Kit(string workspace, int product, string kitNo)
        {
            return (int)DbHelper.Scalar("INSERT INTO StudyProductKitMst (vWorkSpaceID, nProductNo, vKitNo) VALUES ($1, $2, $3) RETURNING nKitNo", workspace, product, kitNo);
        }

        [Fact]
        public void ActivatedKitLeavesTheInactiveListAndIsAudited()
        {
            string workspace = Database.Key();
            int kit = Kit(workspace, 1, "K1");
            Kit(workspace, 1, "K2");
            PmsKitActivationRepo repo = new PmsKitActivationRepo();
            Assert.Equal(new[] { "K1", "K2" }, Database.Column(repo.GetInActiveKitDtl(1, workspace), "vKitNo"));

            PmsKitActivationDTO dto = new PmsKitActivationDTO { nKitNo = kit, vRemarks = "checked", iModifyBy = 5 };
            Assert.Equal(kit.ToString(), repo.Update_KitActivation(dto));

            Assert.Equal(new[] { "K2" }, Database.Column(repo.GetInActiveKitDtl(1, workspace), "vKitNo"));
            DataTable audit = repo.KitActivation_Audit(dto);
            Assert.Equal(new[] { "N", "Y" }, Database.Column(audit, "cActiveFlag"));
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
            Assert.Equal(new[] { "Mine" }, Database.Column(new PmsKitActivationRepo().GetInActiveKitDtl(1, workspace), "vKitNo"));
        }
    }
}

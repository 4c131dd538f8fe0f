using System.IO;
using System.Linq;
using Xunit;

namespace PelneNo.Tests.PelneNo
{
    public class StartTests
    {
        [Fact]
        public void FirstRunCreatesTheStorageAndShowsTheMainWindowInDemoMode()
        {
            PelneNoApp.ForgetStorage();
            using (var app = new PelneNoApp().Start())
            {
                Assert.EndsWith(" DEMO", app.Form.Text);
                Assert.True(File.Exists(Path.Combine(PelneNoApp.Storage, "Resources", "global.sdf")));
                Assert.True(File.Exists(Path.Combine(PelneNoApp.Storage, "Resources", "settings.xml")));
                Assert.True(Directory.Exists(Path.Combine(PelneNoApp.Storage, "Logs")));
                Assert.Contains(app.Dialogs, d => d.StartsWith("RegisterForm"));
            }
        }
    }
}

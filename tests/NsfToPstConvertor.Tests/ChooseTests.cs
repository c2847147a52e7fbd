using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace NsfToPstConvertor.Tests
{
    // Choosing the folders, the export type and the output.
    public class ChooseTests
    {
        [Fact]
        public void CheckGoesToTheViewsBelowAndOnlyCheckedViewsAreExported()
        {
            string pst = Path.Combine(App.NewFolder(), "out.pst");
            using (var app = new App())
            {
                app.Check("Folders");
                Assert.True(app.On(() => app.Node("Folders\\Projects").Checked));
                Assert.False(app.On(() => app.Node("($Inbox)").Checked));
                app.Convert("rdPST", pst);
            }
            XElement root = Written.PstFolder(pst);
            Assert.Equal(new[] { "Contacts", "Folders" }, Written.SubFolders(root));
            Assert.Equal("Kick-off notes", Written.Mails(Written.PstFolder(pst, "Folders", "Projects")).Single().Subject);
        }

        [Fact]
        public void CompleteExportsEveryView()
        {
            string pst = Path.Combine(App.NewFolder(), "out.pst");
            using (var app = new App())
            {
                app.Check();
                app.Click("rdCompleted");
                app.Convert("rdPST", pst);
            }
            Assert.Equal(new[] { "Contacts", "Inbox", "Sent", "Folders", "Calendar", "Calander", "All", "Drafts", "Transcripts" },
                Written.SubFolders(Written.PstFolder(pst)));
        }

        [Fact]
        public void EachTypeExplainsItselfAndOnlyMBoxAsksSingleOrMultiple()
        {
            using (var app = new App())
            {
                foreach (var type in new[] { ("rdMSG", "*** MSG File"), ("rdEML", "*** EML File"), ("rdEMLx", "*** EMLx File"), ("rdMBox", "*** MBOX File"), ("rdPST", "*** Convert to PST") })
                {
                    app.Click(type.Item1);
                    Assert.StartsWith(type.Item2, app.On(() => app.Find("lblTypeOfNSF").Text));
                    Assert.Equal(type.Item1 == "rdMBox", app.On(() => app.Find("grpMBox").Visible));
                }
                app.Click("rdCompleted");
                Assert.StartsWith("*** Complete PST File", app.On(() => app.Find("lblSelectedOptions").Text));
                app.Click("rdSelected");
                Assert.StartsWith("*** Selected Folders", app.On(() => app.Find("lblSelectedOptions").Text));
            }
        }

        // Presses Browse, answers the dialog that it opens on the dialog's own thread, and waits for
        // the click to end.
        private static void Browse(App app, Action<Form> answer)
        {
            IAsyncResult click = app.Form.BeginInvoke((Action)(() => ((Button)app.Find("btnBrowse")).PerformClick()));
            Form dialog = App.WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != app.Form));
            dialog.Invoke((Action)(() => answer(dialog)));
            app.Form.EndInvoke(click);
        }

        // Answers a save dialog as the user would: types the file name and presses Save. Gives the
        // file type that the dialog offered.
        private static string Save(App app, string path)
        {
            string offered = null;
            Browse(app, dialog =>
            {
                ComboBox[] boxes = dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ToArray();
                offered = boxes.Single(c => c.Text != "").Text;
                boxes.Single(c => c.Text == "").Text = path;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
            });
            return offered;
        }

        [Fact]
        public void BrowseAsksForAPstFileAnMboxFileOrAFolder()
        {
            string folder = App.NewFolder();
            using (var app = new App())
            {
                Assert.Equal("PST File Format (*.pst)", Save(app, Path.Combine(folder, "mail.pst")));
                Assert.Equal(Path.Combine(folder, "mail.pst"), app.On(() => app.Find("txtOutput").Text));

                app.Click("rdMBox");
                app.Click("rdSingle");
                Assert.Equal("MBOX File Format (*.mbox)", Save(app, Path.Combine(folder, "mail.mbox")));
                Assert.Equal(Path.Combine(folder, "mail.mbox"), app.On(() => app.Find("txtOutput").Text));

                app.Click("rdEML");
                Browse(app, dialog =>
                {
                    TreeView tree = dialog.Controls.OfType<TreeView>().Single();
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Personal");
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), app.On(() => app.Find("txtOutput").Text));
            }
        }
    }
}

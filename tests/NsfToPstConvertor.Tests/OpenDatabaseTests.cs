/*
 * Checks the tree of views shown after a database opens by flattening it into text lines. Lines
 * walks the tree from its first root node, inside app.On, writing each node as its text, indented
 * by depth, plus a check mark. The tests compare those lines for the default start and for the
 * --folders and --all switches.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NsfToPstConvertor.Tests
{
    // Opening a database: its views listed in the tree.
    public class OpenDatabaseTests
    {
        // The tree, a line a node: its text, indented by its depth, and whether it is checked.
        private static string[] Lines(App app)
        {
            // Starts from the first root node with no indent, and the lazy walk is materialised
            // inside app.On.
            return app.On(() => Lines(app.Tree.Nodes[0], "").ToArray());
        }

        private static IEnumerable<string> Lines(TreeNode node, string indent)
        {
            // Pre-order, depth first: a node's line precedes its children's, and each level adds
            // two spaces.
            yield return indent + node.Text + (node.Checked ? " [x]" : " [ ]");
            foreach (TreeNode child in node.Nodes)
                foreach (string line in Lines(child, indent + "  ")) yield return line;
        }

        [Fact]
        public void ListsEveryViewWithItsCountNestedAndChecked()
        {
            using (var app = new App())
            {
                // By default every view is listed with its document count in parentheses, and
                // every node starts checked.
                Assert.Equal(new[]
                {
                    "NSF File Menu [x]",
                    "  ($Inbox)(6) [x]",
                    "  ($Sent)(1) [x]",
                    "  Folders(1) [x]",
                    "    Projects(1) [x]",
                    "  Contacts(2) [x]",
                    "  ($Calendar)(3) [x]",
                    "  ($All)(12) [x]",
                    "  ($Drafts)(1) [x]",
                    "  Transcripts(1) [x]",
                }, Lines(app));
            }
        }

        [Fact]
        public void FoldersSwitchListsFoldersCalendarsSentAllAndContactsAndAllAddsTranscripts()
        {
            using (var app = new App("--folders"))
            {
                // Lines are trimmed and the check mark removed, so only names, counts and order
                // are compared. With --folders alone, Drafts and Transcripts are absent; adding
                // --all appends Transcripts last.
                Assert.Equal(new[] { "($Inbox)(6)", "($Sent)(1)", "Folders(1)", "Projects(1)", "Contacts(2)", "($Calendar)(3)", "($All)(12)" },
                    Lines(app).Skip(1).Select(l => l.Trim().Replace(" [x]", "")));
            }
            using (var app = new App("--folders", "--all"))
            {
                Assert.Equal(new[] { "($Inbox)(6)", "($Sent)(1)", "Folders(1)", "Projects(1)", "Contacts(2)", "($Calendar)(3)", "($All)(12)", "Transcripts(1)" },
                    Lines(app).Skip(1).Select(l => l.Trim().Replace(" [x]", "")));
            }
        }
    }
}

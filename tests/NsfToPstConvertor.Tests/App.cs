using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NsfToPstConvertor.Tests
{
    // The program started as its users start it, through Program.Main on a UI thread of its own,
    // on stubs/Domino/sample.nsf. Every step runs on that thread, as a click would.
    internal sealed class App : IDisposable
    {
        public static readonly string Sample = Path.Combine(Path.GetDirectoryName(typeof(App).Assembly.Location), "sample.nsf");
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);
        private readonly Thread ui;

        public App(params string[] switches)
        {
            string[] args = new[] { Sample }.Concat(switches).ToArray();
            ui = new Thread(() => typeof(ConvertForm).Assembly.EntryPoint.Invoke(null, new object[] { args })) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Form = WaitFor(() => Application.OpenForms.OfType<ConvertForm>().FirstOrDefault());
            // The views are listed once the root node is checked.
            WaitFor(() => On(() => Tree.Nodes[0].Checked));
        }

        public ConvertForm Form { get; }
        public TreeView Tree { get { return (TreeView)Find("treeViewLeftMenu"); } }

        public Control Find(string name)
        {
            return Form.Controls.Find(name, true).Single();
        }

        // The tree node of a view, keyed by its name as the program keys it.
        public TreeNode Node(string view)
        {
            return Tree.Nodes.Find(view + "\\", true).Single();
        }

        public T On<T>(Func<T> step)
        {
            return (T)Form.Invoke(step);
        }

        public void On(Action step)
        {
            Form.Invoke(step);
        }

        public void Click(string name)
        {
            On(() =>
            {
                Control control = Find(name);
                if (control is RadioButton radio) radio.PerformClick();
                else ((Button)control).PerformClick();
            });
        }

        // Only these views stay checked.
        public void Check(params string[] views)
        {
            On(() =>
            {
                Tree.Nodes[0].Checked = false;
                foreach (string view in views) Node(view).Checked = true;
            });
        }

        // Picks the export type and the output, presses Convert Now and waits for the completion
        // message, which it closes as the user would; the program then ends.
        public void Convert(string exportType, string output)
        {
            Click(exportType);
            On(() => Find("txtOutput").Text = output);
            Click("btnConvertNow");
            Form message = WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is ConvertForm)));
            message.Invoke((Action)message.Close);
            Assert.True(ui.Join(Timeout), "the program did not end");
            WaitFor(() => Application.OpenForms.Count == 0);
        }

        // Closes the window as the user would, if it is still open; the program then ends.
        public void Dispose()
        {
            if (ui.IsAlive) On(() => Form.Close());
            Assert.True(ui.Join(Timeout), "the program did not end");
        }

        public static T WaitFor<T>(Func<T> probe)
        {
            DateTime end = DateTime.UtcNow + Timeout;
            while (true)
            {
                try
                {
                    T value = probe();
                    if (!Equals(value, default(T))) return value;
                }
                catch (Exception) when (DateTime.UtcNow < end)
                {
                    // The UI thread may be changing what the probe reads.
                }
                if (DateTime.UtcNow >= end) throw new TimeoutException();
                Thread.Sleep(50);
            }
        }

        // Exports the given views to a PST file and gives its path.
        public static string ExportPst(params string[] views)
        {
            string pst = Path.Combine(NewFolder(), "out.pst");
            using (var app = new App())
            {
                app.Check(views);
                app.Convert("rdPST", pst);
            }
            return pst;
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "nsf-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}

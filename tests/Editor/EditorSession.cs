extern alias editor;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrabeTro;
using EditorForm = editor::BrabeTro.BrabeTroForm;

namespace PelneNo.Tests.Editor
{
    /// <summary>
    /// The BrabeTro editor started on the BrabeTro.sdf beside the program (seeded by the scenario),
    /// shown and loaded as at the program's start. Scenarios run through EditorProcess.
    /// </summary>
    public sealed class EditorSession : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public static readonly string Dir = Application.StartupPath;
        public static readonly string DbFile = Path.Combine(Dir, "BrabeTro.sdf");
        private readonly Timer watchdog = new Timer { Interval = 15000 };
        public readonly List<string> Unanswered = new List<string>();
        public EditorForm Form;

        public EditorSession(Action<brabetroDS> seed = null)
        {
            Directory.SetCurrentDirectory(Dir);
            if (seed != null)
            {
                var ds = new brabetroDS();
                seed(ds);
                new SqlCeRevizeDataSource(DbFile, "1.6.0.0", true).Update(ds.Tables);
            }
            // A dialog nobody answers is closed, so a failing test cannot hang.
            watchdog.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    Unanswered.Add(f.Text);
                    f.DialogResult = DialogResult.Cancel;
                }
            };
            watchdog.Start();
            Start();
        }

        public void Start()
        {
            Form = new EditorForm();
            Form.Show();
            Application.DoEvents();
        }

        public brabetroDS Data { get { return Form.brabetroDS; } }

        /// <summary>What the database holds now.</summary>
        public static brabetroDS Stored()
        {
            var ds = new brabetroDS();
            new SqlCeRevizeDataSource(DbFile, "1.6.0.0", false).Fill(ds.Tables);
            return ds;
        }

        public object Call(string method, params object[] args)
        {
            MethodInfo m = typeof(EditorForm).GetMethods(Any).First(x => x.Name == method && x.GetParameters().Length == args.Length);
            return m.Invoke(Form, args);
        }

        public void Click(string handler) { Call(handler, Form, EventArgs.Empty); }

        public T Get<T>(string field) { return (T)typeof(EditorForm).GetField(field, Any).GetValue(Form); }

        public TreeNode Node(string name) { return Form.treeView1.Nodes.Find(name, true).Single(); }

        public void Select(string name)
        {
            Form.treeView1.SelectNode(Node(name), true);
            Application.DoEvents();
        }

        private static readonly HashSet<Form> answered = new HashSet<Form>();
        private static readonly List<Func<Form, bool>> waiting = new List<Func<Form, bool>>();

        /// <summary>
        /// Answers the next modal dialog of type T when it opens; with T Form, the next message box
        /// or file or folder dialog.
        /// </summary>
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            var timer = new Timer { Interval = 100 };
            Form seen = null;
            // A closure over ns, so that each answer has a matcher of its own: a lambda that captures
            // nothing is one cached delegate per T, and the order check below could not tell two
            // answers of one type apart (both took the first dialog).
            string ns = typeof(T) == typeof(Form) ? "System.Windows.Forms" : null;
            Func<Form, bool> matches = f => f is T && (ns == null || f.GetType().Namespace == ns);
            waiting.Add(matches);
            timer.Tick += delegate
            {
                // A dialog that an earlier answer also fits is left to that answer.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal && f.Visible && !answered.Contains(f)
                    && matches(f) && waiting.First(w => w(f)) == matches);
                // A dialog is answered on the tick after it was first seen, once it has settled.
                bool settled = dialog != null && dialog == seen;
                seen = dialog;
                if (!settled)
                    return;
                timer.Stop();
                timer.Dispose();
                waiting.Remove(matches);
                answered.Add(dialog);
                answer(dialog);
            };
            timer.Start();
        }

        public static void Answer<T>(DialogResult result) where T : Form
        {
            Answer<T>(f => f.DialogResult = result);
        }

        /// <summary>Types the file name into an open or save dialog and confirms it.</summary>
        public static void AnswerFile(string file)
        {
            Answer<Form>(f =>
            {
                var all = new List<Control>();
                Action<Control> walk = null;
                walk = c => { foreach (Control x in c.Controls) { all.Add(x); walk(x); } };
                walk(f);
                // The dialog fills its file list in the background and may clear the typed name
                // meanwhile: the name is typed again until the dialog has closed.
                var retry = new Timer { Interval = 300 };
                Action confirm = () =>
                {
                    if (!f.Visible || f.IsDisposed) { retry.Dispose(); return; }
                    all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && !(c.GetType().Name.Contains("Dir"))).Text = file;
                    all.OfType<Button>().First(b => b.Text.Contains("Open") || b.Text.Contains("Save")).PerformClick();
                };
                retry.Tick += delegate { confirm(); };
                retry.Start();
                confirm();
            });
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        public void Dispose()
        {
            watchdog.Dispose();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                f.Close();
            Form.Dispose();
            Application.DoEvents();
        }

        /// <summary>Customer 1 "Z1" with folder 1, appliances 1 ("A1", one measurement) and 2 ("A2"), and limits row 1.</summary>
        public static void Seed(brabetroDS ds)
        {
            ds.ZAKAZNIK.Rows.Add(1, "Z1", "Firma", "Novák", "Jan", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            ds.STROM.Rows.Add(1, 0, 1, 1, 2, "Dílna", "");
            ds.HODNOTY.Rows.Add(1, 0.3f, 0.3f, -1f, 2f, 3.5f, 0.5f);
            ds.SPOTREBIC.Rows.Add(1, "A1", 1, "Vrtačka", "", "", "", "", "", "", "", "", "",
                (byte)1, 12, new DateTime(2024, 1, 5), new DateTime(2025, 1, 5), true, (byte)255, "", 1, true, 1, false);
            ds.SPOTREBIC.Rows.Add(2, "A2", 1, "Pila", "", "", "", "", "", "", "", "", "",
                (byte)1, 12, new DateTime(2030, 1, 5), new DateTime(2031, 1, 5), true, (byte)255, "", 0, false, 0, false);
            DataRow mer = ds.MERENI.NewRow();
            foreach (DataColumn c in ds.MERENI.Columns)
                mer[c] = c.DataType == typeof(string) ? "---" : c.DataType == typeof(bool) ? true : c.DataType == typeof(DateTime) ? (object)new DateTime(2024, 1, 5) : 1;
            mer["merRp"] = "0.1";
            mer["merHodnotyID"] = 0;
            ds.MERENI.Rows.Add(mer);
            ds.PRISTROJ.Rows.Add(1, "REVEXprofi", "1234", "K1", "2027");
            ds.TECHNIK.Rows.Add(1, "Jan", "Novák", "E1");
            ds.DODAVATEL.Rows.Add(1, "Revize s.r.o.", "", "", "", "", "", "", "", "");
        }
    }
}

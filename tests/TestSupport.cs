/*
 * Shared helpers for the UI tests, which drive the program's forms in-process and reach their
 * private members by reflection. Dialogs polls the open forms on a Windows Forms timer. That timer
 * only ticks while the test thread pumps messages, for example inside a modal dialog's loop or
 * Application.DoEvents. It answers message boxes and file dialogs from one shared queue. Ui reads
 * fields and calls handlers by name and starts Main from emptied settings. SqlStandIn runs
 * SqlServerStub.exe under mono with its own temporary data folder. Tests run one at a time because
 * they share the registry, the static ReadSettings lists and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using MK_Tools_for_SOLIDWORKS_PDM;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Answers the program's dialogs while it waits in them: a message box gets the next queued
    /// DialogResult (OK when none), a file dialog the next queued path (null cancels). Every
    /// message box text is kept in Messages.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// Text of every message box seen, in order; tests read the last one or clear the list
        /// between steps.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Both kinds of answer share this queue, so DialogResults and paths must be queued in the
        /// order their dialogs will appear.
        /// </summary>
        private readonly Queue<object> answers = new Queue<object>();
        private readonly Timer timer = new Timer { Interval = 50 };

        public Dialogs()
        {
            timer.Tick += (s, e) =>
            {
                // Copied with ToList because answering a dialog closes it and changes
                // Application.OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The dialog forms are matched by type name because they are not public types.
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        Messages.Add(Ui.Get<string>(form, "msgbox_text"));
                        // A DialogResult at the head of the queue is taken; a path at the head, or
                        // an empty queue, leaves the queue as it is and gives OK. Example: after
                        // Answer(DialogResult.No, "a.txt"), the first box gets No and "a.txt"
                        // waits for the next file dialog.
                        form.DialogResult = this.answers.Count > 0 && this.answers.Peek() is DialogResult ? (DialogResult)this.answers.Dequeue() : DialogResult.OK;
                    }
                    else if (form.GetType().Name == "DialogForm")
                    {
                        // The form's owner field holds the file dialog object whose combo box and
                        // buttons are used below.
                        object dialog = Ui.Get<object>(form, "owner");
                        // Any head item is dequeued here; a non-string, such as a DialogResult
                        // queued out of order, becomes null and cancels the dialog.
                        string path = this.answers.Count > 0 ? this.answers.Dequeue() as string : null;
                        if (path != null)
                        {
                            Ui.Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                        }

                        // The path is typed into the file name box before the open/save button is
                        // clicked; with no path the cancel button is clicked.
                        Ui.Get<Button>(dialog, path != null ? "openSaveButton" : "cancelButton").PerformClick();
                    }
                }
            };
            // Polling starts at once; a box that appears before Answer is called gets OK.
            timer.Start();
        }

        /// <summary>
        /// Queues the answers in the order given; answers that are never used stay queued until the
        /// object is dropped.
        /// </summary>
        public void Answer(params object[] answers)
        {
            foreach (object answer in answers)
            {
                this.answers.Enqueue(answer);
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    public static class Ui
    {
        /// <summary>
        /// Covers instance and static, public and non-public members, so designer fields and
        /// handlers are found whatever their access.
        /// </summary>
        private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object target, string field)
        {
            // Walks up from the runtime type because GetField does not return private fields
            // declared on a base class. The first match wins, and a name found nowhere throws
            // MissingFieldException.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, All);
                if (info != null)
                {
                    return (T)info.GetValue(target);
                }
            }

            throw new MissingFieldException(target.GetType().Name, field);
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                // Only the runtime type is searched, so private methods declared on a base class
                // are not found.
                return target.GetType().GetMethod(method, All).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the handler's own exception, so tests see and assert it instead of the
                // reflection wrapper.
                throw ex.InnerException;
            }
        }

        public static void Click(object target, string button)
        {
            // Focus moves to the button first, as it would on a real click.
            Get<Control>(target, button).Focus();
            // Calls the handler that follows the designer's naming, e.g. btnAdd goes to
            // btnAdd_Click with the button as sender; unlike PerformClick, it runs even when the
            // button is hidden or disabled.
            Call(target, button + "_Click", Get<object>(target, button), EventArgs.Empty);
        }

        /// <summary>
        /// A fresh start: no stored settings or links, and Main created and shown as Program.Main
        /// does it.
        /// </summary>
        public static Main StartMain()
        {
            // These static lists outlive each test in the process, so they are emptied before a
            // new Main reads into them.
            ReadSettings.MainSettings.Clear();
            ReadSettings.Tresordaten.Clear();
            ReadSettings.LinkSettings.Clear();
            // Set before Main is constructed, so anything read during start-up comes from the
            // sample vault file.
            Environment.SetEnvironmentVariable("EPDM_DATA", Repo("stubs/EPDM/sample-vault.xml"));
            var main = new Main();
            main.Show();
            // Handles pending messages once, so work posted while showing has run before the test
            // inspects Main.
            Application.DoEvents();
            return main;
        }

        public static void ClearSettings()
        {
            // The false argument makes a missing key no error, so this can run on a clean machine.
            Registry.CurrentUser.DeleteSubKeyTree(ReadSettings.mainRegPath, false);
        }

        public static string Repo(string path)
        {
            // Resolves against the parent of the test binary folder, e.g. base "/r/out/" with
            // "stubs/a.xml" gives "/r/stubs/a.xml".
            return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", path));
        }

        public static string TempFolder()
        {
            // A new GUID per call gives each caller its own folder; the caller deletes it, as
            // SqlStandIn.Dispose does.
            string folder = Path.Combine(Path.GetTempPath(), "pdmtools-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    /// <summary>
    /// The SQL Server stand-in, started as its own process on a free port of 127.0.0.1, with the
    /// sample vault database "Tresor1" and an empty database "Variablen".
    /// </summary>
    public sealed class SqlStandIn : IDisposable
    {
        /// <summary>
        /// Passed on the stub's command line and reused in every connection string.
        /// </summary>
        public const string User = "sa", Password = "Geheim-1";
        /// <summary>
        /// This field initializer runs before the constructor body, so the folder exists when the
        /// stub is started with it.
        /// </summary>
        public readonly string Folder = Ui.TempFolder();
        public readonly string Server;
        private readonly Process process;

        public SqlStandIn()
        {
            // Arguments are port 0, the data folder, the user and the password. Standard output is
            // redirected so the first line can be read.
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Ui.Repo("bin/SqlServerStub.exe") + "\" 0 \"" + Folder + "\" " + User + " " + Password)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            Server = "127.0.0.1," + process.StandardOutput.ReadLine().Split(',').Last();
            // Each database is an empty <name>.db file in the folder, created before any
            // connection to it; Variablen stays empty and Tresor1 gets the sample script.
            File.WriteAllBytes(Path.Combine(Folder, "Variablen.db"), new byte[0]);
            File.WriteAllBytes(Path.Combine(Folder, "Tresor1.db"), new byte[0]);
            Execute("Tresor1", File.ReadAllText(Ui.Repo("stubs/SqlServer/sample-vault.sql")));
        }

        public void Execute(string database, string sql)
        {
            using (SqlConnection connection = Open(database))
            {
                // The whole text runs as one batch on a new connection, which the using block
                // closes.
                new SqlCommand(sql, connection).ExecuteNonQuery();
            }
        }

        public DataTable Query(string database, string sql)
        {
            using (SqlConnection connection = Open(database))
            {
                var table = new DataTable();
                // Load reads the reader to the end before the using block closes the connection.
                table.Load(new SqlCommand(sql, connection).ExecuteReader());
                return table;
            }
        }

        private SqlConnection Open(string database)
        {
            var connection = new SqlConnection("Server=" + Server + ";initial catalog=" + database + ";User ID=" + User + ";Password=" + Password);
            connection.Open();
            return connection;
        }

        public void Dispose()
        {
            // Pools are cleared before the kill, so later tests get no pooled connection to a
            // stopped server.
            SqlConnection.ClearAllPools();
            process.Kill();
            // The folder is deleted only after the process has exited.
            process.WaitForExit();
            Directory.Delete(Folder, true);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Momo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives Momo's forms on the test's thread as a user would, against the stand-in server that
/// App.config names, and reads what the stand-in browser opened. Needs a display, and stubs/ first
/// on PATH, so that xdg-open is the stand-in that logs to MOMO_BROWSER_LOG.
/// </summary>
public abstract class Ui : IDisposable
{
    protected static readonly string BrowserLog = Environment.GetEnvironmentVariable("MOMO_BROWSER_LOG") ?? "/tmp/momo-browser.log";
    private static readonly Dictionary<Form, string> messages = new Dictionary<Form, string>();
    private readonly List<Form> forms = new List<Form>();

    static Ui()
    {
        new Thread(CloseMessages) { IsBackground = true }.Start();
    }

    protected Ui()
    {
        Init.firstRun();
        Init.SetUser("");
        Init.SetAccode("");
        Init.SetLang("");
        lock (messages) messages.Clear();
    }

    public void Dispose()
    {
        NetWork.HTTP_ROOT = System.Configuration.ConfigurationManager.AppSettings["HTTP_ROOT"];
        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is Backform).Concat(forms).ToArray())
        {
            // The program keeps its one tray icon for its whole run; here each form's goes with it,
            // or its finalizer would tear it down from a thread with no message loop.
            if (f is MainForm)
                Get<NotifyIcon>(f, "trayIcon").Dispose();
            f.Dispose();
        }
    }

    /// <summary>Records the text of each message box and closes it, as a user pressing OK.</summary>
    private static void CloseMessages()
    {
        for (;;)
        {
            Thread.Sleep(100);
            try
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.GetType().Name != "MessageBoxForm" || !f.Visible) continue;
                    lock (messages)
                    {
                        if (messages.ContainsKey(f)) continue;
                        messages[f] = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    }
                    f.BeginInvoke(new MethodInvoker(f.Close));
                }
            }
            catch (Exception) { }
        }
    }

    protected static string[] Messages()
    {
        lock (messages) return messages.Values.ToArray();
    }

    protected static string Text(string key)
    {
        return new TextManager("English").TEXT(key);
    }

    protected MainForm Start(bool startup)
    {
        MainForm form = new MainForm(startup);
        forms.Add(form);
        Pump(500);
        return form;
    }

    protected Form Track(Form form)
    {
        forms.Add(form);
        return form;
    }

    protected static bool WaitFor(Func<bool> done, int ms = 15000)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            if (watch.ElapsedMilliseconds > ms) return false;
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return true;
    }

    protected static void Pump(int ms)
    {
        WaitFor(() => false, ms);
    }

    protected static T Get<T>(object o, string field)
    {
        return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
    }

    protected static void Raise(object o, string method, EventArgs e)
    {
        o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(o, new object[] { e });
        Pump(300);
    }

    protected static void ClickTray(MainForm form, MouseButtons button)
    {
        Raise(Get<NotifyIcon>(form, "trayIcon"), "OnMouseClick", new MouseEventArgs(button, 1, 0, 0, 0));
    }

    protected static bool Shows(Form form, Control c)
    {
        return form.Controls.Contains(c);
    }

    protected static bool Overlay()
    {
        return Application.OpenForms.Cast<Form>().Any(f => f is Backform && f.Visible);
    }

    /// <summary>Real X input, so the stand-in's hotkeys and Mono's mouse handling are used.</summary>
    protected static void Xdo(string args)
    {
        Process.Start("xdotool", args).WaitForExit();
        Pump(300);
    }

    protected static string[] Opened()
    {
        return File.Exists(BrowserLog) ? File.ReadAllLines(BrowserLog) : new string[0];
    }

    /// <summary>Waits for the browser to be sent somewhere new and gives that address and its status.</summary>
    protected static string NextOpened(int before)
    {
        Assert.True(WaitFor(() => Opened().Length > before), "nothing was opened; messages: " + string.Join(" / ", Messages()));
        return Opened()[before];
    }

    protected static Size PictureSize(string opened)
    {
        using (WebClient client = new WebClient())
        using (Bitmap picture = new Bitmap(new MemoryStream(client.DownloadData(opened.Split(' ')[0]))))
            return picture.Size;
    }

    /// <summary>Registers a new user on the server, as its registration page does.</summary>
    protected static string NewUser(string login = null)
    {
        login = login ?? Guid.NewGuid().ToString("N") + "@example.com";
        using (WebClient client = new WebClient())
            client.UploadValues(NetWork.HTTP_ROOT + NetWork.HTTP_REGISTER_URL, new NameValueCollection { { "LOGIN", login }, { "PASSWORD", "secret" } });
        return login;
    }

    protected static void SignIn(MainForm form, string login, string password)
    {
        Get<TextBox>(form, "Login").Text = login;
        Get<TextBox>(form, "Password").Text = password;
        Raise(Get<TextBox>(form, "Password"), "OnKeyDown", new KeyEventArgs(Keys.Enter));
    }

    protected const string DeadServer = "http://127.0.0.1:9/";
}

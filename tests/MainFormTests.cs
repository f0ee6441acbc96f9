using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Momo;
using Xunit;

/// <summary>
/// Jobs 1 to 11 of the tray program, through MainForm as Program starts it.
/// </summary>
public class MainFormTests : Ui
{
    [Fact]
    public void Start_WithStartupArgument_WaitsInTrayWithServersCount()
    {
        NameValueCollection session = new NameValueCollection { { "regedUser", "0" }, { "SID", Init.GetSID() } };
        NetWork.Upload(new Capture(0, 10, 0, 10), new NameValueCollection(session) { { "addNewPicture", "1" } });
        int count = NetWork.GetCount(new NameValueCollection(session) { { "getPictureCount", "1" } })["COUNT"];
        MainForm form = Start(true);
        Assert.False(form.Visible);
        Assert.False(Overlay());
        Assert.True(Get<NotifyIcon>(form, "trayIcon").Visible);
        Assert.Equal(Text("images") + " (" + count + ")", Get<Button>(form, "GoLink").Text);
    }

    [Fact]
    public void Start_WithoutArgument_OpensAreaSelection_EscapeCancels()
    {
        int before = Opened().Length;
        Start(false);
        Assert.True(Overlay());
        Xdo("key Escape");
        Assert.False(Overlay());
        Pump(1000);
        Assert.Equal(before, Opened().Length);
    }

    [Fact]
    public void Start_WithoutServer_ShowsNoinetAndStillStarts()
    {
        NetWork.HTTP_ROOT = DeadServer;
        MainForm form = Start(true);
        Assert.True(WaitFor(() => Messages().Contains(Text("noinet"))));
        Assert.True(Get<NotifyIcon>(form, "trayIcon").Visible);
    }

    [Fact]
    public void Area_DragInAnyDirection_UploadsThatRectangle_CountsAndOpensLink()
    {
        MainForm form = Start(false);
        int before = Opened().Length;
        string count = Get<Button>(form, "GoLink").Text;
        Xdo("mousemove 300 300 mousedown 1 mousemove 200 200 mousemove 100 150 mouseup 1");
        string opened = NextOpened(before);
        Assert.EndsWith(" 200", opened);
        Assert.Equal(new Size(200, 150), PictureSize(opened));
        Assert.True(WaitFor(() => Get<Button>(form, "GoLink").Text != count));
        Assert.Equal(Text("images") + " (" + (int.Parse(count.Split('(', ')')[1]) + 1) + ")", Get<Button>(form, "GoLink").Text);
    }

    [Fact]
    public void Area_OtherButtonCancels_ClickWithoutDragShowsUploadEx()
    {
        MainForm form = Start(true);
        int before = Opened().Length;
        ClickTray(form, MouseButtons.Left);
        Assert.True(Overlay());
        Xdo("mousemove 300 300 click 3");
        Assert.False(Overlay());
        ClickTray(form, MouseButtons.Left);
        Xdo("mousemove 300 300 click 1");
        Assert.True(WaitFor(() => Messages().Contains(Text("upload_ex"))));
        Assert.Equal(before, Opened().Length);
    }

    [Fact]
    public void FullScreenHotkey_UploadsWholeScreen()
    {
        Start(true);
        int before = Opened().Length;
        Xdo("key ctrl+alt+z");
        Assert.Equal(Screen.PrimaryScreen.Bounds.Size, PictureSize(NextOpened(before)));
    }

    [Fact]
    public void ActiveWindowHotkey_UploadsFocusedWindow()
    {
        Start(true);
        Form window = Track(new Form { StartPosition = FormStartPosition.Manual, FormBorderStyle = FormBorderStyle.None, Location = new Point(50, 60), Size = new Size(300, 200) });
        window.Show();
        Pump(500);
        Xdo("windowfocus " + window.Handle);
        int before = Opened().Length;
        Xdo("key ctrl+alt+x");
        Assert.Equal(new Size(300, 200), PictureSize(NextOpened(before)));
    }

    [Fact]
    public void TrayRightClick_ShowsWindowBottomRight_AgainHides()
    {
        MainForm form = Start(true);
        ClickTray(form, MouseButtons.Right);
        Assert.True(form.Visible);
        Rectangle area = Screen.PrimaryScreen.WorkingArea;
        Assert.Equal(new Point(area.Width - form.Width, area.Height - form.Height), form.Location);
        ClickTray(form, MouseButtons.Right);
        Assert.False(form.Visible);
    }

    [Fact]
    public void SignIn_StoresLoginAndAccessCode_ShowsSignedWindow()
    {
        string login = NewUser();
        MainForm form = Start(true);
        SignIn(form, login, "secret");
        Assert.Equal(login, Init.GetUser());
        Assert.NotEqual("", Init.GetAccode());
        Assert.Equal(login, form.Text);
        Assert.True(Shows(form, Get<Button>(form, "SignOut")));
        Assert.False(Shows(form, Get<Button>(form, "SignIn")));
        Assert.Equal(Text("images") + " (0)", Get<Button>(form, "GoLink").Text);
    }

    [Fact]
    public void SignIn_WrongPasswordSaysNoUser_NoServerOrAnswerWithoutStatusSaysUploadEx()
    {
        string login = NewUser();
        MainForm form = Start(true);
        SignIn(form, login, "wrong");
        Assert.True(WaitFor(() => Messages().Contains(Text("no_user"))));
        NetWork.HTTP_ROOT = DeadServer;
        SignIn(form, login, "secret");
        Assert.True(WaitFor(() => Messages().Contains(Text("upload_ex"))));
        using (HttpListener server = new HttpListener())
        {
            server.Prefixes.Add(NetWork.HTTP_ROOT = "http://127.0.0.1:8766/");
            server.Start();
            server.BeginGetContext(delegate (IAsyncResult call)
            {
                HttpListenerResponse answer = server.EndGetContext(call).Response;
                answer.OutputStream.Write(Encoding.UTF8.GetBytes("{}"), 0, 2);
                answer.Close();
            }, null);
            SignIn(form, login, "secret");
            Assert.True(WaitFor(() => Messages().Count(m => m == Text("upload_ex")) == 2));
        }
        Assert.Equal("", Init.GetUser());
    }

    [Fact]
    public void SignIn_SendsNothingForEmptyBoxOrLoginThatIsNoAddress()
    {
        string login = NewUser(), plain = NewUser("user" + Guid.NewGuid().ToString("N"));
        MainForm form = Start(true);
        SignIn(form, login, "");
        SignIn(form, "", "secret");
        SignIn(form, plain, "secret");
        Pump(500);
        Assert.Empty(Messages());
        Assert.Equal("", Init.GetUser());
        Assert.Equal("Momo", form.Text);
    }

    [Fact]
    public void SignOut_ClearsLoginAndReturnsToUnsignedWindow()
    {
        MainForm form = Start(true);
        SignIn(form, NewUser(), "secret");
        ClickTray(form, MouseButtons.Right);
        Get<Button>(form, "SignOut").PerformClick();
        Pump(300);
        Assert.Equal("", Init.GetUser());
        Assert.Equal("", Init.GetAccode());
        Assert.Equal("Momo", form.Text);
        Assert.True(Shows(form, Get<Button>(form, "SignIn")));
    }

    [Fact]
    public void Registration_OpensServersRegistrationPage()
    {
        MainForm form = Start(true);
        ClickTray(form, MouseButtons.Right);
        int before = Opened().Length;
        Get<Button>(form, "RegisterButton").PerformClick();
        Assert.Equal(NetWork.HTTP_ROOT + "register 200", NextOpened(before));
    }

    [Fact]
    public void MyImages_OpensSessionsPage_OrSignedUsersPage()
    {
        MainForm form = Start(true);
        ClickTray(form, MouseButtons.Right);
        int before = Opened().Length;
        Get<Button>(form, "GoLink").PerformClick();
        Assert.Equal(NetWork.HTTP_ROOT + "go?sid=" + Init.GetSID() + " 200", NextOpened(before));
        string login = NewUser();
        SignIn(form, login, "secret");
        Get<Button>(form, "GoLink").PerformClick();
        Assert.Equal(NetWork.HTTP_ROOT + "go?id=" + login + "&acode=" + Init.GetAccode() + " 200", NextOpened(before + 1));
    }

    [Fact]
    public void Language_ListsPlugins_PickingOneRebuildsWindowAndIsKeptForNextStart()
    {
        MainForm form = Start(true);
        Assert.Equal(new object[] { "English", "Русский" }, Get<ComboBox>(form, "LangList").Items.Cast<object>());
        Get<ComboBox>(form, "LangList").Text = "Русский";
        Pump(300);
        Assert.Equal("Войти", Get<Button>(form, "SignIn").Text);
        Assert.Equal("Русский", Init.GetLang());
        Assert.Equal("Закрыть", Get<Button>(Start(true), "ExitButton").Text);
    }

    [Fact]
    public void TrayRightClick_StillShowsAndHidesAfterLanguageChange()
    {
        MainForm form = Start(true);
        Get<ComboBox>(form, "LangList").Text = "Русский";
        Pump(300);
        ClickTray(form, MouseButtons.Right);
        Assert.True(form.Visible);
        ClickTray(form, MouseButtons.Right);
        Assert.False(form.Visible);
    }

    [Fact]
    public void Exit_RemovesTrayIconAndClosesProgram()
    {
        MainForm form = Start(true);
        bool closed = false;
        form.FormClosed += delegate { closed = true; };
        ClickTray(form, MouseButtons.Right);
        Get<Button>(form, "ExitButton").PerformClick();
        Pump(300);
        Assert.False(Get<NotifyIcon>(form, "trayIcon").Visible);
        Assert.True(closed);
    }
}

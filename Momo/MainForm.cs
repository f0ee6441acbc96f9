/*
 * Runs as a tray application that takes screenshots on three global Ctrl+Alt hotkeys, uploads them
 * on worker threads through NetWork.Upload and opens the returned link, while also handling
 * sign-in, sign-out and a picture counter shown on the GoLink button. Identity and language (ID,
 * SID, ACCODE, lang) are loaded from Init by InitUser, and Signed chooses whether requests
 * identify the user by LOGIN or by SID. Region capture runs across a near-transparent Backform:
 * SetCapturing shows it, the mouse handlers record two corners in x0, y0, x1 and y1, and MouseUp
 * starts upload with type 3. InitForm rebuilds every control from scratch and runs again whenever
 * the language changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;
using System.Collections.Specialized;
using System.Linq;

namespace Momo
{
    public partial class MainForm : Form
    {
        public Boolean firstProcess;
        /// <summary>
        /// Bottom-right placement of the form inside the primary working area, computed in SetSize
        /// and reused by Open when the form is shown again.
        /// </summary>
        private Point StartCoord;
        private ContextMenuStrip menu = new ContextMenuStrip();
        private NotifyIcon trayIcon = new NotifyIcon();
        private ContextMenu trayMenu = new ContextMenu();
        //переменные
        private TextBox Login, Password;
        private Label Login_Label, Password_Label, User_Label;
        private Button SignIn, RegisterButton, ExitButton, SignOut, GoLink;
        /// <summary>
        /// Intended visibility of the form; OnVisibleChanged pulls Visible back to this value.
        /// </summary>
        private Boolean opened = false;
        private ComboBox LangList;
        private Size OriginalSize, SignedSize;
        private String ID, ACCODE, SID;
        private bool Signed;
        /// <summary>
        /// Hotkey ids passed to RegisterHotKey and matched against the WParam of WM_HOTKEY in
        /// WndProc, so the three values must differ.
        /// </summary>
        private int Full_HOTKEY = 0, Active_HOTKEY = 1, Custume_HOTKEY = 2;
        /// <summary>
        /// True once the overlay is shown and waiting for the first mouse press; IsCapturing takes
        /// over during the drag, and both false means idle.
        /// </summary>
        private bool BeginCapturing;
        private bool IsCapturing;
        /// <summary>
        /// Corners of the dragged region in Backform client coordinates, which match screen
        /// coordinates because Backform is borderless at 0,0 over the primary screen; they are not
        /// ordered.
        /// </summary>
        private int x0, x1, y0, y1;
        private Backform BackForm;
        private TextManager Lang;
        private String lang;
        public Boolean StartupRun, secondTimeCall;
        /// <summary>
        /// Picture count shown on GoLink, set from server replies and raised by upload threads.
        /// </summary>
        private int COUNT;
        //переменные

        //инициализация
        public MainForm()
        {
        }

        /// <summary>
        /// Order matters: InitUser supplies lang for TextManager, GetImageCount needs Lang for its
        /// error text and ID or SID, and InitForm reads COUNT for the button label.
        /// </summary>
        public MainForm(Boolean Startup)
        {
            StartupRun = Startup;
            InitializeComponent();
            if (Init.firstRun())
            {
                Signed = false;
            }
            InitUser();
            Lang = new TextManager(lang);
            GetImageCount();
            InitForm();
            opened = false;
            // Ctrl+Alt+Z, Ctrl+Alt+X and Ctrl+Alt+C map to the three hotkey ids handled in
            // WndProc.
            Keys Full_Shot = Keys.Z|Keys.Control|Keys.Alt;
            Keys Active_Shot = Keys.X|Keys.Control|Keys.Alt;
            Keys Custume_Shot = Keys.C|Keys.Control|Keys.Alt;
            WinApi.RegisterHotKey(this, Full_Shot, Full_HOTKEY);
            WinApi.RegisterHotKey(this, Active_Shot, Active_HOTKEY);
            WinApi.RegisterHotKey(this, Custume_Shot, Custume_HOTKEY);
            // Unless started with Windows or called a second time, region selection begins at
            // once.
            if (!StartupRun && !secondTimeCall)
            {
                SetCapturing();
            }
        }
        /// <summary>
        /// Asks the server for the picture count; if the call or the conversion throws, COUNT keeps
        /// its previous value and a no-connection message is shown.
        /// </summary>
        private void GetImageCount() {
            NameValueCollection UserParams = new NameValueCollection();
            UserParams.Add("getPictureCount", "1");
            if (Signed)
            {
                UserParams.Add("regedUser", "1");
                UserParams.Add("LOGIN", ID);
            }
            else {
                UserParams.Add("regedUser", "0");
                UserParams.Add("SID", SID);
            }
            try {
                // The reply is dynamic, so the COUNT entry is converted to int at run time and a
                // missing or non-integer value also lands in the catch.
                dynamic COUNT_POST = NetWork.GetCount(UserParams);
                COUNT = COUNT_POST["COUNT"];
            }
            catch (Exception) {
                MessageBox.Show(Lang.TEXT("noinet"), Lang.TEXT("noinettitle"));
            }
        }
        private void InitUser()
        {
            ID = Init.GetUser();
            SID = Init.GetSID();
            ACCODE = Init.GetAccode();
            lang = Init.GetLang();
            // An empty stored user means anonymous mode, where the SID stands in for identity in
            // requests.
            Signed = !(ID == "");
        }
        /// <summary>
        /// Margin of 100 when signed pulls GoLink and SignOut up by the same 100 pixels that
        /// separate OriginalSize (275) from SignedSize (175) in height.
        /// </summary>
        private void SetSize()
        {
            int Margin = 0;
            if (Signed)
            {
                Margin = 100;
            }
            // Reads the current Size, so callers set Size first; with 200x275 and a working area
            // of 1920x1040 the form sits at 1720,765.
            StartCoord = new Point(Screen.PrimaryScreen.WorkingArea.Width - this.Size.Width, Screen.PrimaryScreen.WorkingArea.Height - this.Size.Height);
            this.Location = StartCoord;
            Login_Label.Left = 10; Login_Label.Top = 10; Login_Label.Width = 60;
            // With width 200 the text box starts at 10+60+10 = 80 and is 200-80-30 = 90 wide;
            // SignIn below becomes 10+90+60 = 160 wide.
            Login.Left = Login_Label.Left + Login_Label.Width + 10; Login.Width = this.Width - Login.Left - 30; Login.Top = Login_Label.Top;
            Login.TextChanged += new EventHandler(CheckValid);
            Password_Label.Left = 10; Password_Label.Top = Login_Label.Top + Login_Label.Height + 10; Password_Label.Width = 60;
            Password.Left = Password_Label.Left + Password_Label.Width + 10; Password.Width = this.Width - Password.Left - 30; Password.Top = Login.Top + Login.Height + 10;

            SignIn.Left = Login_Label.Left; SignIn.Top = Password_Label.Top + Password_Label.Height + 10; SignIn.Width = 10 + Password.Width + Password_Label.Width;
            RegisterButton.Left = Login_Label.Left; RegisterButton.Top = SignIn.Top + SignIn.Height + 10; RegisterButton.Width = SignIn.Width;
            GoLink.Left = Login_Label.Left; GoLink.Top = RegisterButton.Top + RegisterButton.Height + 10 - Margin; GoLink.Width = SignIn.Width;
            ExitButton.Left = Login_Label.Left; ExitButton.Top = GoLink.Top + GoLink.Height + 10; ExitButton.Width = SignIn.Width;

            SignOut.Left = RegisterButton.Left; SignOut.Top = RegisterButton.Top - Margin; SignOut.Width = SignIn.Width;

            LangList.Left = Login_Label.Left; LangList.Top = ExitButton.Top + ExitButton.Height + 10; LangList.Width = ExitButton.Width / 2;
        }
        private void InitForm()
        {
            // Old controls are dropped and fresh instances created below, so handlers attached to
            // the old ones go away with them.
            this.Controls.Clear();
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // A language change runs this again, so each handler is removed before it is added.
            this.Resize -= new EventHandler(Form1_Resize);
            this.Resize += new EventHandler(Form1_Resize);
            trayIcon.ContextMenu = new ContextMenu();
            trayIcon.MouseClick -= new MouseEventHandler(Open);
            trayIcon.MouseClick += new MouseEventHandler(Open);
            trayIcon.Text = "Momo";
            trayIcon.Icon = this.Icon; 
            
            trayIcon.Visible = true;
            Login_Label = new Label();
            Password_Label = new Label();
            User_Label = new Label();

            Login = new TextBox(); 
            Password = new TextBox(); Password.PasswordChar = '*';

            SignIn = new Button(); 
            RegisterButton = new Button();
            ExitButton = new Button();
            SignOut = new Button();
            GoLink = new Button();
            LangList = new ComboBox();
            
            Login.KeyDown += KeySignInAction;
            Password.KeyDown += KeySignInAction;
            

            // Height differs by 100 between the two modes because signed mode hides the login
            // rows.
            OriginalSize = new Size(200, 275);
            SignedSize = new Size(200,175);
            Login_Label.Text = Lang.TEXT("login");
            Password_Label.Text = Lang.TEXT("password");
            User_Label.Text = ID;
            SignIn.Text = Lang.TEXT("signin");
            RegisterButton.Text = Lang.TEXT("register");
            ExitButton.Text = Lang.TEXT("exit");
            SignOut.Text = Lang.TEXT("signout");
            GoLink.Text = Lang.TEXT("images") + " (" + COUNT.ToString() + ")";
            LangList.Items.AddRange(Lang.getLangList());
            LangList.TabIndex = 0;
            // If the stored language lookup throws, the combo box falls back to English.
            try
            {
                LangList.Text = Lang.getLang()[1];
            }
            catch (Exception) {
                LangList.Text = "English";
            }
            
            SignIn.Click += new EventHandler(SignInAction);
            RegisterButton.Click += new EventHandler(RegisterAction);
            ExitButton.Click += new EventHandler(Exit);
            SignOut.Click += new EventHandler(SignOutAction);
            GoLink.Click += new EventHandler(GoLinkAction);
            // Attached after LangList.Text is set, so the initial assignment does not fire
            // SetLanguage and re-enter InitForm.
            LangList.TextChanged += new EventHandler(SetLanguage);
             SetSize();
            this.Controls.Add(ExitButton);
            this.Controls.Add(GoLink);
            this.Controls.Add(LangList);
            
            if (!Signed)
            {
                SetUnregMode();
            }else {
                SetRegedMode();
            }
        }
        public static bool isValidEmail(String inputEmail)
        {
            return Regex.IsMatch(inputEmail, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
        public void CheckValid(object sender, EventArgs e) { 
        }
        
        
        //создание и отправка скриншотов
        public void upload(object type) { 
            // Type arrives boxed from Thread.Start: 1 from the Full hotkey, 2 from the Active
            // hotkey, anything else uses the dragged region.
            Capture ImageCapture;
            if ((int)type == 1)
            {
                ImageCapture = new Capture();
            }
            else if ((int)type == 2)
            {
                ImageCapture = new Capture(true);
            }
            else {
                ImageCapture = new Capture(x0, x1, y0, y1);
            }
            try
            {
                dynamic UploadResult = NetWork.Upload(ImageCapture, RequestParams());
                // Success is recognised by comparing the STATUS entry as the string "200".
                String Status = UploadResult["STATUS"].ToString();//check if have't error
                if (Status == "200")
                {
                    // This runs on a worker thread, maybe beside another upload, so the count goes
                    // up atomically; SetText then shows it on the UI thread.
                    Interlocked.Increment(ref COUNT);
                    String ImageLink = UploadResult["LINK"].ToString();
                    // LaunchBrowser also refreshes the GoLink text through SetText before opening
                    // the link.
                    LaunchBrowser(ImageLink);
                }
                else
                {
                    // Shown from the worker thread that runs upload.
                    MessageBox.Show(Lang.TEXT("upload_ex"), Lang.TEXT("upload_ex_title"));
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Lang.TEXT("upload_ex"), Lang.TEXT("upload_ex_title"));
            }
        }
        public void LaunchBrowser(string Link)
        {
            SetText();
            WinApi.launchBrowser(Link);
        }

        private delegate void SetTextDel();
        /// <summary>
        /// From a worker thread it re-enters itself on the UI thread through Invoke, where
        /// InvokeRequired is false; Invoke blocks the caller until the label is updated.
        /// </summary>
        private void SetText() {
            if (GoLink.InvokeRequired) {
                this.Invoke(new SetTextDel(SetText));
            }else {
                GoLink.Text = Lang.TEXT("images") + " (" + COUNT.ToString() + ")";
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The base handler runs first so every message keeps its normal processing; hotkeys
            // are acted on afterwards.
            base.WndProc(ref m);
            if (m.Msg == WinApi.WM_HOTKEY)
            {
                int id = m.WParam.ToInt32();
                trayIcon.Visible = true;
                if (id == Full_HOTKEY)
                {
                    Thread Upload;
                    // Capture and upload run on a new thread so the network call does not stall
                    // the message loop.
                    Upload = new Thread(new ParameterizedThreadStart(this.upload));
                    Upload.Start(1);
                }
                else
                {
                    if (id == Active_HOTKEY)
                    {
                        Thread Upload;
                        Upload = new Thread(new ParameterizedThreadStart(this.upload));
                        Upload.Start(2);
                    }
                    else {
                        if (id == Custume_HOTKEY) {
                            SetCapturing();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Persists the chosen language, reloads identity and rebuilds the form; the rebuild
        /// creates a new LangList, which gets this handler again.
        /// </summary>
        private void SetLanguage(object sender, EventArgs e)
        {
            lang = LangList.Text;
            Lang = new TextManager(lang);
            Init.SetLang(lang);
            InitUser();
            InitForm();
        }
        private void SetCapturing() {
            // Guard keeps a second overlay from opening while one is waiting or being dragged.
            if (!(IsCapturing) && !(BeginCapturing))
            {
                this.Hide();
                BackForm = new Backform();
                // Overlay covers the primary screen at 5% opacity, almost invisible yet still
                // receiving the mouse and key events wired here.
                BackForm.Size = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                BackForm.Location = new Point(0, 0);
                BackForm.MouseDown += new MouseEventHandler(Form1_MouseDown);
                BackForm.MouseUp += new MouseEventHandler(Form1_MouseUp);
                BackForm.MouseMove += new MouseEventHandler(Form1_MouseMove);
                BackForm.KeyDown += new KeyEventHandler(StopCapture);
                BackForm.FormBorderStyle = FormBorderStyle.None;
                BackForm.Cursor = Cursors.Cross;
                BackForm.Opacity = 0.05;
                BackForm.Show();
                // Bringing the overlay to the front lets Escape reach StopCapture.
                WinApi.SetForegroundWindow(BackForm.Handle);
                BeginCapturing = true;
            }
        }
        /// <summary>
        /// Both branches send the same keys except the identity pair: LOGIN for a signed user, SID
        /// otherwise.
        /// </summary>
        private NameValueCollection RequestParams() {
            NameValueCollection RequestParams = new NameValueCollection();
            if (Signed)
            {
                RequestParams.Add("addNewPicture", "1");
                RequestParams.Add("regedUser", "1");
                RequestParams.Add("LOGIN", ID);
                RequestParams.Add("HOST", Init.GetOS());
                RequestParams.Add("IP", Init.GetIP());
                RequestParams.Add("REGION", Init.GetLocation());
                RequestParams.Add("LANG", lang);
            }
            else
            {
                RequestParams.Add("addNewPicture", "1");
                RequestParams.Add("regedUser", "0");
                RequestParams.Add("SID", SID);
                RequestParams.Add("HOST", Init.GetOS());
                RequestParams.Add("IP", Init.GetIP());
                RequestParams.Add("REGION", Init.GetLocation());
                RequestParams.Add("LANG", lang);
            }
            return RequestParams;
        }
        /// <summary>
        /// Right click toggles the form between tray and screen; left click starts region
        /// selection.
        /// </summary>
        private void Open(object sender, MouseEventArgs e)
        {
            trayIcon.Visible = true;
            if (e.Button == MouseButtons.Right)
            {
                if (opened)
                {
                    opened = false;
                    this.Hide();
                    this.WindowState = FormWindowState.Minimized;
                }else {
                    opened = true;
                    this.Show();
                    this.WindowState = FormWindowState.Normal;
                    this.Location = StartCoord;
                    WinApi.SetForegroundWindow(this.Handle);
                }
                this.Visible = !this.Visible;
            }else
            if (e.Button == MouseButtons.Left)
            {
                SetCapturing();
            }
        }

        public void Form1_Load(object sender, EventArgs e)
        {
            
           
        }
        /// <summary>
        /// Minimizing sends the form to the tray; opened is cleared first so OnVisibleChanged keeps
        /// it hidden.
        /// </summary>
        public void Form1_Resize(object sender, System.EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                opened = false;
                this.Hide();
            }
        }
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Visibility always follows opened, so Show or Hide elsewhere only lasts if opened is
            // set to match first. The correction runs after the current show or hide is done,
            // because a change made inside it is lost.
            if (this.Visible != opened)
                this.BeginInvoke(new MethodInvoker(delegate { this.Visible = opened; }));
        }
        /// <summary>
        /// First press after SetCapturing records the start corner; any non-left press during a
        /// capture cancels it.
        /// </summary>
        public void Form1_MouseDown(Object sender, MouseEventArgs e)
        {
            if (BeginCapturing && !(IsCapturing))
            {
                IsCapturing = true;
                BeginCapturing = false;
                x0 = e.X;
                y0 = e.Y;
            }
            if (IsCapturing && e.Button != MouseButtons.Left) {
                Stop();
            }
        }

        public void Form1_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsCapturing)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Normalises the rectangle so dragging leftward works: x0=100 and e.X=40 give
                    // left 40 and width 60.
                    Rectangle r = new Rectangle(new Point(Math.Min(x0, e.X), Math.Min(y0, e.Y)),
                    new Size(Math.Abs(x0 - e.X), Math.Abs(y0 - e.Y)));
                    SolidBrush myBrush = new SolidBrush(Color.FromArgb(255, 0, 0, 255));
                    Graphics G1 = BackForm.CreateGraphics();
                    // Clearing before each fill erases the previous rectangle so only the current
                    // selection is drawn.
                    G1.Clear(BackForm.BackColor);
                    G1.FillRectangle(myBrush, r);
                    G1.Dispose();
                    myBrush.Dispose();
                }
                // Moving without the left button held, for example after releasing it elsewhere,
                // cancels the capture.
                if (e.Button != MouseButtons.Left)
                {
                    Stop();
                }
            }
        }
        public void StopCapture(Object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                Stop();
            }
        }
        /// <summary>
        /// Clearing both flags lets SetCapturing open a new overlay later.
        /// </summary>
        public void Stop() {
            BeginCapturing = false;
            IsCapturing = false;
            BackForm.Close();
        }
        /// <summary>
        /// The worker thread reads x0..y1 from the fields, so they are set before the thread
        /// starts.
        /// </summary>
        public void Form1_MouseUp(Object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && (IsCapturing))
            {
                BackForm.Close();
                IsCapturing = false;
                x1 = e.X;
                y1 = e.Y;
                Thread Upload;
                Upload = new Thread(new ParameterizedThreadStart(this.upload));
                Upload.Start(3);
            }
        }
        

        //создание и отправка скриншотов
        //интерфейсные методы
        private void SetUnregMode() {
            // Swaps in the login controls and restores the taller size before SetSize, which reads
            // this.Size.
            this.Controls.Remove(SignOut);
            this.Controls.Remove(User_Label);
            this.Controls.Add(Login_Label);
            this.Controls.Add(Password_Label);
            this.Controls.Add(Login);
            this.Controls.Add(Password);
            this.Controls.Add(SignIn);
            this.Controls.Add(RegisterButton);
            this.MaximumSize = OriginalSize;
            this.MinimumSize = OriginalSize;
            this.Size = OriginalSize;
            SetSize();
            this.Text = "Momo";
            // Refreshes the count for the anonymous SID after sign-out; failures leave the label
            // as it was.
            try
            {
                GetImageCount();
                GoLink.Text = Lang.TEXT("images") + " (" + COUNT.ToString() + ")";
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Hides every login control, titles the form with the user ID and shrinks it to
        /// SignedSize.
        /// </summary>
        protected void SetRegedMode() {
            this.Controls.Remove(Login);
            this.Controls.Remove(Password);
            this.Controls.Remove(Login_Label);
            this.Controls.Remove(Password_Label);
            this.Controls.Remove(RegisterButton);
            this.Controls.Remove(SignIn);
            this.Controls.Add(SignOut);
            this.Text = ID; 
            this.MaximumSize = SignedSize;
            this.MinimumSize = SignedSize;
            this.Size = SignedSize;
            SetSize();
        }
        //Выход
        private void Exit(object sender, EventArgs e)
        {
            // Disposing the icon removes it from the tray, and the hotkeys are released before the
            // form closes.
            trayIcon.Visible = false;
            trayIcon.Dispose();
            WinApi.UnregisterHotKey(this, Full_HOTKEY);
            WinApi.UnregisterHotKey(this, Active_HOTKEY);
            WinApi.UnregisterHotKey(this, Custume_HOTKEY);
            this.Close();
        }
       
        /// <summary>
        /// Enter in either text box submits the same as the SignIn button.
        /// </summary>
        private void KeySignInAction(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SignInAction(sender, e);
            }
        }
        private void SignInAction(object sender, EventArgs e) {
            String Email = this.Login.Text;
            String UserPassword = this.Password.Text;
            // Enumerable.Any on a string is true only when it is non-empty; an already signed user
            // cannot sign in again.
            if ((isValidEmail(Email)) && (Enumerable.Any(UserPassword)) && Enumerable.Any(Email) && (!Signed))
            {
                // Runs on the UI thread, so the form waits for the server reply.
                dynamic LoginResponse = NetWork.Login(Email, UserPassword);
                String Status = LoginResponse["STATUS"];
                if (Status == "200") {
                    try
                    {
                        // User and access code are stored before InitUser, which reloads them so
                        // ID and Signed reflect the new login.
                        Init.SetUser(Email);
                        Init.SetAccode(LoginResponse["ACCODE"].ToString());
                        // A missing or non-integer COUNT throws here and is reported as an unknown
                        // user.
                        COUNT = LoginResponse["COUNT"];
                        GoLink.Text = Lang.TEXT("images") + " (" + COUNT.ToString() + ")";
                        InitUser();
                        SetRegedMode();
                    }catch (Exception) {
                        MessageBox.Show(Lang.TEXT("no_user"),
                        Lang.TEXT("no_user_title"));
                    }
                }else {
                    // 404 means the server did not accept the credentials; any other status gets
                    // the general error message.
                    if (Status == "404")
                    {
                        MessageBox.Show(Lang.TEXT("no_user"),
                        Lang.TEXT("no_user_title"));
                    }else {
                        MessageBox.Show(Lang.TEXT("upload_ex"),
                        Lang.TEXT("upload_ex_title"));
                    }
                }
            }
        }
        /// <summary>
        /// Clearing the stored user and access code makes InitUser see an empty ID, so Signed
        /// becomes false before the form switches back.
        /// </summary>
        private void SignOutAction(object sender, EventArgs e)
        {
            Init.SetUser("");
            Init.SetAccode("");
            InitUser();
            SetUnregMode();
        }
        private void GoLinkAction(object sender, EventArgs e)
        {
            // Identity is reloaded from Init so the link uses the latest stored values.
            InitUser();
            if (Signed)
            {
                WinApi.launchBrowser(NetWork.HTTP_ROOT + NetWork.HTTP_GO_URL +
                    "?id=" + ID + "&acode=" + ACCODE);
            }
            else
            {
                WinApi.launchBrowser(NetWork.HTTP_ROOT + NetWork.HTTP_GO_URL + "?sid=" + SID);
            }
        }
        private void RegisterAction(object sender, EventArgs e)
        {
            WinApi.launchBrowser(NetWork.HTTP_ROOT + NetWork.HTTP_REGISTER_URL);
        }
    }
}

/*
 * Shows a borderless splash form whose progress bar replays the timing of earlier runs, and it is
 * driven through static calls. ShowSplashScreen creates the single form either on a new background
 * STA thread that pumps its own messages or on the caller's thread. It packs its settings into a
 * positional object array that ShowForm unpacks. Callers report milestones with SetStatus or
 * SetReferencePoint, and a 50 ms timer on the form copies the shared status text, moves the bar
 * toward the next milestone fraction and estimates the seconds left. CloseForm or CloseFormNow
 * ends it: in threaded mode the timer fades the form, saves the measured fractions through
 * SplashScreenXmlConfigurationFile and closes it; otherwise the form closes at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using Cake.SplashScreen.Properties;

namespace Cake.SplashScreen
{
    /// <summary>
    /// At most one form is kept in splashScreenInstance at a time, and the public static members
    /// work on that instance or on the static fields below.
    /// </summary>
    [Obsolete("Use SplashScreen_v18.SplashScreen -> ShowSplashScreen & CloseForm & SetStatus")]
    public class SplashScreen : Form
    {
        /// <summary>
        /// Milliseconds that the static show and close calls sleep while they still hold the lock.
        /// </summary>
        private const int SleepInterval = 100;
        /// <summary>
        /// Timer tick period in milliseconds. It is also the sleep between pump passes in threaded
        /// mode and the tick length used for the seconds-remaining estimate.
        /// </summary>
        private const int TimerInterval = 50;
        /// <summary>
        /// Lock taken by the static show, close, status and reference calls so that they never
        /// interleave.
        /// </summary>
        private static object mutex = new object();
        private static SplashScreen splashScreenInstance = null;
        private static Thread myThread = null;
        private static bool canShowSplashScreen = true;
        /// <summary>
        /// Text handed over from any thread; OnTimerTick copies _loadingText and status into the
        /// labels on the form's own thread on each tick.
        /// </summary>
        private static string _loadingText;
        private static string status;

        /// <summary>
        /// Per-tick opacity change, whose sign gives the form's phase: positive while showing,
        /// negative once a close call has started the fade-out.
        /// </summary>
        private double opacityIncrement = .75;
        private double opacityDecrement = .75;
        /// <summary>
        /// Target fraction (0 to 1) that the bar moves toward. lastCompletionFraction is the drawn
        /// position, which steps up by incrementPerTimerInterval each tick until it reaches this
        /// target.
        /// </summary>
        private double completionFraction;
        /// <summary>
        /// Fraction of the bar added per tick; it is replaced from the settings file on the first
        /// reference point.
        /// </summary>
        private double incrementPerTimerInterval = .015;
        private Rectangle progress;
        private Color initialProgressBarForeColor;
        private Color finalProgressBarForeColor;
        private Color textForeColor;
        private Version myVersion;
        private double lastCompletionFraction;
        /// <summary>
        /// Next slot in previousCompletionFractions. It starts at 1 because slot 0 holds the
        /// fraction of the first reference point, which is taken at elapsed time zero.
        /// </summary>
        private int index = 1;
        /// <summary>
        /// Set when no stored fractions exist; the bar is then neither advanced nor painted, but
        /// times are still recorded for the next run.
        /// </summary>
        private bool firstLaunch;
        /// <summary>
        /// Elapsed milliseconds since the first reference point, with one entry per reference
        /// point.
        /// </summary>
        private List<double> actualTimes = new List<double>();
        private DateTime startingTime;
        private bool isDateTimeSet;
        /// <summary>
        /// Counted only while showing; StoreIncrements turns it into the per-tick step for the next
        /// run.
        /// </summary>
        private int actualTicks;
        private List<double> previousCompletionFractions;
        SplashScreenXmlConfigurationFile config;
        /// <summary>
        /// Negated offset of the mouse-down point within the form, used to drag the borderless
        /// window.
        /// </summary>
        private Point mouseLocation;
        private Label statusLabel;
        private Label timeRemainingLabel;
        private System.Windows.Forms.Timer timer1;
        private Panel statusPanel;
        private System.ComponentModel.IContainer components;
        private Label titleLabel;
        private Label serverTitleLabel;
        private Label serverLabel;
        private Label databaseLabel;
        private Label databaseTitleLabel;
        private Label versionLabel;
        private PictureBox closeImageButton;
        private ToolTip toolTip1;

        /// <summary>
        /// Read by ShowSplashScreen outside any existing form. Setting it false blocks only new
        /// splash screens and does not take the lock.
        /// </summary>
        public static bool CanShowSplashScreen
        {
            get { return canShowSplashScreen; }
            set { canShowSplashScreen = value; }
        }

        /// <summary>
        /// Same as the full overload, with no loading text, no custom row titles and no owner.
        /// </summary>
        public static void ShowSplashScreen(Image backgroundImage, Size size, Color initialProgressBarForeColor, Color finalProgressBarForeColor,
                                            Color textForeColor, Icon icon, string title, 
                                            string server, string database, Version appVersion, bool threadedMode = true)
        {
            ShowSplashScreen(backgroundImage, size, initialProgressBarForeColor, finalProgressBarForeColor, textForeColor, icon,
                             title, server, database, appVersion, null, null, null, null, threadedMode);
        }

        /// <summary>
        /// Does nothing if a splash form already exists or showing is disabled. The object array's
        /// order must match the slot indices that ShowForm reads. In threaded mode the form lives
        /// on a background STA thread, so it does not keep the process alive. Otherwise the form
        /// lives on the caller's thread and only animates while that thread pumps messages.
        /// </summary>
        public static void ShowSplashScreen(Image backgroundImage, Size size, Color initialProgressBarForeColor, Color finalProgressBarForeColor,
                                            Color textForeColor, Icon icon, string title, 
                                            string server, string database, Version appVersion, string loadingText, 
                                            string serverTitle, string databaseTitle, Form owner, bool threadedMode = true)
        {
            lock (mutex)
            {
                if (splashScreenInstance == null && canShowSplashScreen)
                {
                    if (threadedMode)
                    {
                        myThread = new Thread(new ParameterizedThreadStart(ShowForm));
                        myThread.IsBackground = true;
                        myThread.TrySetApartmentState(ApartmentState.STA);
                        myThread.Start(new object[] { backgroundImage, size, initialProgressBarForeColor, finalProgressBarForeColor,
                                                        textForeColor, icon, title, server, database, appVersion, loadingText, serverTitle, databaseTitle, owner, threadedMode });
                    }
                    else
                    {
                        ShowForm(new object[] { backgroundImage, size, initialProgressBarForeColor, finalProgressBarForeColor,
                                                        textForeColor, icon, title, server, database, appVersion, loadingText, serverTitle, databaseTitle, owner, threadedMode });
                    }

                    // Both the sleep and DoEvents run while the lock is held, so other static
                    // calls wait for them.
                    Thread.Sleep(SleepInterval);
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// The current form, or null before showing and after any close call.
        /// </summary>
        public static SplashScreen SplashForm { get { return splashScreenInstance; } }
        /// <summary>
        /// Set only by ShowForm in threaded mode. CloseForm and CloseFormNow use it to choose
        /// between fading out and closing at once.
        /// </summary>
        public bool IsThreaded { get; set; }

        /// <summary>
        /// Applies each slot only when the array is long enough, the slot is non-null and its
        /// runtime type is exactly the expected one; otherwise the form keeps its resource default.
        /// Slots: 0 image, 1 size, 2 and 3 bar colors, 4 text color, 5 icon, 6 title, 7 server, 8
        /// database, 9 version, 10 loading text, 11 and 12 row titles, 13 owner, 14 threaded flag.
        /// </summary>
        private static void ShowForm(object parameters)
        {
            bool threaded = false;
            // The static field is set here, on the showing thread, without taking the lock.
            splashScreenInstance = new SplashScreen();
            object[] myparams = parameters as object[];
            Image bgImage = null;
            if (myparams.Length > 0)
            {
                bgImage = myparams[0] as Image;
                if (bgImage != null)
                {
                    splashScreenInstance.BackgroundImage = bgImage;
                }
            }
           

            if (myparams.Length > 1 && myparams[1] != null && myparams[1].GetType() == typeof(Size))
            {
                splashScreenInstance.Size = (Size)myparams[1];
            }

            if (myparams.Length > 2 && myparams[2] != null && myparams[2].GetType() == typeof(Color))
            {
                splashScreenInstance.InitialProgressBarForeColor = (Color)myparams[2];
            }

            if (myparams.Length > 3 && myparams[3] != null && myparams[3].GetType() == typeof(Color))
            {
                splashScreenInstance.FinalProgressBarForeColor = (Color)myparams[3];
            }

            if (myparams.Length > 4 && myparams[4] != null && myparams[4].GetType() == typeof(Color))
            {
                splashScreenInstance.TextForeColor = (Color)myparams[4];
            }

            if (myparams.Length > 5 && myparams[5] != null && myparams[5].GetType() == typeof(Icon))
            {
                splashScreenInstance.Icon = (Icon)myparams[5];
            }

            if (myparams.Length > 6 && myparams[6] != null && myparams[6].GetType() == typeof(string))
            {
                splashScreenInstance.Title = (string)myparams[6];
            }

            if (myparams.Length > 7 && myparams[7] != null && myparams[7].GetType() == typeof(string))
            {
                splashScreenInstance.Server = (string)myparams[7];
            }

            if (myparams.Length > 8 && myparams[8] != null && myparams[8].GetType() == typeof(string))
            {
                splashScreenInstance.Database = (string)myparams[8];
            }

            if (myparams.Length > 9 && myparams[9] != null && myparams[9].GetType() == typeof(Version))
            {
                splashScreenInstance.Version = (Version)myparams[9];
            }
            if (myparams.Length > 10 && myparams[10] != null && myparams[10].GetType() == typeof(string))
            {
                // Also stored in the shared field, because OnTimerTick reapplies _loadingText on
                // every tick.
                _loadingText = (string)myparams[10];
                splashScreenInstance.LoadingText = _loadingText;
            }

            if (myparams.Length > 11 && myparams[11] != null && myparams[11].GetType() == typeof(string))
            {
                splashScreenInstance.ServerTitle = (string)myparams[11];
            }
            if (myparams.Length > 12 && myparams[12] != null && myparams[12].GetType() == typeof(string))
            {
                splashScreenInstance.DatabaseTitle = (string)myparams[12];
            }


            // The owner form is not attached; a Form or any subclass only makes the splash screen
            // topmost.
            if (myparams.Length > 13 && myparams[13] != null && (myparams[13].GetType() == typeof(Form) || myparams[13].GetType().IsSubclassOf(typeof(Form))))
            {
                splashScreenInstance.TopMost = myparams[13] != null;
            }

            if (myparams.Length > 14 && myparams[14] != null && myparams[14].GetType() == typeof(bool))
            {
                threaded = (bool)myparams[14];
            }

            // Overrides the zero opacity set by the constructor, so the form appears fully opaque
            // at once and the timer's showing branch only counts ticks.
            splashScreenInstance.Opacity = 1.0;
            splashScreenInstance.Show();
            splashScreenInstance.Refresh();

            // In threaded mode this loop is the splash thread's message pump. It ends when the
            // form is disposed after fade-out, even if CloseForm has already cleared
            // splashScreenInstance.
            if (threaded)
            {
                SplashScreen form = splashScreenInstance;
                form.IsThreaded = threaded;
                // Each pass sleeps one timer interval and then processes pending messages,
                // including the timer ticks that drive the fade and the final Close that disposes
                // the form.
                while (!form.IsDisposed)
                {
                    Thread.Sleep(TimerInterval);
                    Application.DoEvents();
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Takes effect on the next tick. Null or blank text leaves the label unchanged because the
        /// LoadingText setter ignores it.
        /// </summary>
        public static void UpdateLoadingText(string message)
        {
            lock (mutex)
            {
                _loadingText = message;
            }
        }

        /// <summary>
        /// In threaded mode this only flips the opacity step to -0.75: from full opacity the next
        /// tick gives 0.25, the one after clamps to 0, and the following tick saves the timings and
        /// closes. Otherwise the form closes directly, which skips saving the timings. Either way
        /// the static references are cleared at once, so SplashForm returns null and a new splash
        /// screen can start while the old one still fades.
        /// </summary>
        public static void CloseForm()
        {
            lock (mutex)
            {
                if (null != splashScreenInstance && !splashScreenInstance.IsDisposed)
                {
                    //Fade out form
                    if (splashScreenInstance.IsThreaded)
                    {
                        splashScreenInstance.opacityIncrement = -splashScreenInstance.opacityDecrement;
                    }
                    else
                    {
                        splashScreenInstance.Close();
                    }

                    Thread.Sleep(SleepInterval);
                }
                myThread = null;
                splashScreenInstance = null;
            }
        }

        /// <summary>
        /// Like CloseForm but with a step of -1: one tick takes the form from full opacity to 0,
        /// and the next tick saves the timings and closes it.
        /// </summary>
        public static void CloseFormNow()
        {
            lock (mutex)
            {
                if (null != splashScreenInstance && !splashScreenInstance.IsDisposed)
                {
                    //Fade out form
                    if (splashScreenInstance.IsThreaded)
                    {
                        splashScreenInstance.opacityIncrement = -1;
                    }
                    else
                    {
                        splashScreenInstance.Close();
                    }

                    Thread.Sleep(SleepInterval);
                }
                myThread = null;
                splashScreenInstance = null;
            }
        }

        /// <summary>
        /// Updates the status text and advances the bar to the next milestone.
        /// </summary>
        public static void SetStatus(string newStatus)
        {
            SetStatus(newStatus, true);
        }

        /// <summary>
        /// The status text is stored even when no form exists. The milestone advances only when
        /// setReference is true and a form exists.
        /// </summary>
        public static void SetStatus(string newStatus, bool setReference)
        {
            lock (mutex)
            {
                status = newStatus;
                if (null != splashScreenInstance)
                {
                    if (setReference)
                    {
                        splashScreenInstance.SetReferenceInternal();
                    }
                }
            }
        }

        /// <summary>
        /// Advances the bar to the next milestone without changing the status text; does nothing
        /// when there is no form.
        /// </summary>
        public static void SetReferencePoint()
        {
            lock (mutex)
            {
                if (null != splashScreenInstance)
                {
                    splashScreenInstance.SetReferenceInternal();
                }
            }
        }

        /// <summary>
        /// Hides Form.Close so that a call through a SplashScreen reference from another thread is
        /// marshalled to the form's thread with Invoke, which blocks until the close has run.
        /// </summary>
        public new void Close()
        {
            if (InvokeRequired)
            {
                Invoke(new CloseCallBack(Close), null);
                return;
            }

            base.Close();
        }

        #region Properties

        public Color InitialProgressBarForeColor
        {
            get { return initialProgressBarForeColor; }
            set
            {
                initialProgressBarForeColor = value;
            }
        }

        public Color FinalProgressBarForeColor
        {
            get { return finalProgressBarForeColor; }
            set
            {
                finalProgressBarForeColor = value;
            }
        }

        /// <summary>
        /// Applies one color to all eight text labels; the bar colors are set separately.
        /// </summary>
        public Color TextForeColor
        {
            get { return textForeColor; }
            set
            {
                textForeColor = value;
                timeRemainingLabel.ForeColor = textForeColor;
                statusLabel.ForeColor = textForeColor;
                titleLabel.ForeColor = textForeColor;
                serverLabel.ForeColor = textForeColor;
                serverTitleLabel.ForeColor = textForeColor;
                databaseLabel.ForeColor = textForeColor;
                databaseTitleLabel.ForeColor = textForeColor;
                versionLabel.ForeColor = textForeColor;
            }
        }

        public string Title
        {
            get { return titleLabel.Text; }
            set
            {

                titleLabel.Text = value;
                // A blank title also hides the title label.
                titleLabel.Visible = !string.IsNullOrWhiteSpace(value);
            }
        }

        /// <summary>
        /// A value with two or more backslashes keeps the text up to the first one, then an
        /// ellipsis, then the text from the last one; each '$' then becomes ':'. Example: a\b\c$d
        /// becomes a\...\c:d.
        /// </summary>
        public string Server
        {
            get { return serverLabel.Text; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value) && value.Contains("\\"))
                {
                    int first = value.IndexOf("\\");
                    int last = value.LastIndexOf("\\");
                    if (first != last)
                    {
                        value = value.Substring(0, first + 1) + "..." + value.Substring(value.LastIndexOf("\\"));
                    }
                }
                value = value.Replace('$', ':');
                serverLabel.Text = value;
            }
        }

        public string Database
        {
            get { return databaseLabel.Text; }
            set
            {
                databaseLabel.Text = value;
            }
        }

        public Version Version
        {
            get { return myVersion; }
            set
            {
                myVersion = value;
                if (myVersion != null && versionLabel.Text.Contains("{0}"))
                {
                    versionLabel.Text = string.Format(versionLabel.Text, myVersion.ToString());
                }
            }
        }

        /// <summary>
        /// Blank values are ignored, so the timer's per-tick copy of an unset _loadingText keeps
        /// the resource text.
        /// </summary>
        public string LoadingText
        {
            get { return timeRemainingLabel.Text; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                    timeRemainingLabel.Text = value;
            }
        }

        /// <summary>
        /// Blank values keep the label's resource text, as they do for DatabaseTitle.
        /// </summary>
        public string ServerTitle
        {
            get { return serverTitleLabel.Text; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                    serverTitleLabel.Text = value;
            }
        }

        public string DatabaseTitle
        {
            get { return databaseTitleLabel.Text; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                    databaseTitleLabel.Text = value;
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// SupportsTransparentBackColor must be enabled before BackColor can be Transparent. The
        /// timer starts here but ticks only on the thread that pumps this form's messages. The
        /// client area takes the size of the resource background image, before ShowForm may apply
        /// another image or size.
        /// </summary>
        public SplashScreen()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitializeComponent();
            this.BackColor = Color.Transparent;
            Opacity = 0;
            timer1.Interval = TimerInterval;
            timer1.Start();
            initialProgressBarForeColor = Color.FromArgb(58, 96, 151);
            finalProgressBarForeColor = Color.FromArgb(181, 237, 254);

            ClientSize = BackgroundImage.Size;
            // Building the settings object resolves the settings file path, which may create its
            // folder.
            config = new SplashScreenXmlConfigurationFile();
        }

        #endregion

        #region Event Handlers

        private void timer1_Tick(object sender, EventArgs e)
        {
            OnTimerTick();
        }

        private void pnlStatus_Paint(object sender, PaintEventArgs e)
        {
            RefreshProgressBar(e);
        }

        /// <summary>
        /// Double-clicking the form, the status label, the bar panel or the time label closes the
        /// splash screen in the same way as the close image.
        /// </summary>
        private void SplashScreen_DoubleClick(object sender, EventArgs e)
        {
            CloseForm();
        }

        private void closeImageButton_Click(object sender, EventArgs e)
        {
            CloseForm();
        }

        /// <summary>
        /// Stores the press position negated so that MouseMove can add it to the screen position.
        /// </summary>
        private void SplashScreen_MouseDown(object sender, MouseEventArgs e)
        {
            mouseLocation = new Point(-e.X, -e.Y);
        }

        /// <summary>
        /// Example: a press at (30, 10) inside the form stores (-30, -10), and moving the cursor to
        /// screen point (500, 300) puts the form at (470, 290), which keeps the grabbed point under
        /// the cursor.
        /// </summary>
        private void SplashScreen_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point mousePos = MousePosition;
                mousePos.Offset(mouseLocation.X, mouseLocation.Y);
                Location = mousePos;
            }
        }

        #endregion

        #region Core Methods

        /// <summary>
        /// The first call starts the clock and loads the stored increments. Each call records the
        /// elapsed time, snaps the drawn position to the old target and takes the next stored
        /// fraction as the new target. Example: with stored fractions 0, 0.2, 0.5, 1 the calls
        /// target 0.2, 0.5 and 1, and every later call targets 1. The bar thus moves toward the
        /// point where the next milestone arrived in the previous run.
        /// </summary>
        private void SetReferenceInternal()
        {
            if (!isDateTimeSet)
            {
                isDateTimeSet = true;
                startingTime = DateTime.Now;

                ReadIncrements();
            }

            actualTimes.Add(ElapsedMilliSeconds());
            lastCompletionFraction = completionFraction;
            //only proceed if we havent reached the limit yet
            if (previousCompletionFractions != null && index < previousCompletionFractions.Count)
            {
                completionFraction = previousCompletionFractions[index++];
            }
            else
            {
                // index is at least 1 here, so the target becomes full.
                completionFraction = (index > 0) ? 1 : 0;
            }
        }

        private double ElapsedMilliSeconds()
        {
            return (DateTime.Now - startingTime).TotalMilliseconds;
        }

        /// <summary>
        /// Replaces the per-tick step with the stored value; a null fraction list marks a first
        /// launch.
        /// </summary>
        private void ReadIncrements()
        {
            incrementPerTimerInterval = config.GetMillisecondIncrement();
            List<double> percentages = config.GetProgressBarPercents();
            if (percentages != null)
            {
                previousCompletionFractions = percentages;
            }
            else
            {
                firstLaunch = true;
            }
        }

        /// <summary>
        /// Turns the milestone times into fractions of the whole showing time, measured from the
        /// first reference point to this call. Example: milestones at 0, 600 and 1500 ms with a
        /// call at 3000 ms store 0, 0.2 and 0.5. The per-tick step becomes 1 over the ticks counted
        /// while showing, so 60 ticks store about 0.016667 and the next run's bar fills in about as
        /// many ticks.
        /// </summary>
        private void StoreIncrements()
        {
            double totalTime = ElapsedMilliSeconds();
            List<double> percents = new List<double>(actualTimes.Count);
            for (int i = 0; i < actualTimes.Count; i++)
            {
                percents.Add(actualTimes[i] / totalTime);
            }

            config.SetProgressBarPercents(percents);
            incrementPerTimerInterval = 1.0 / actualTicks;
            config.SetMillisecondIncrement(incrementPerTimerInterval);
        }

        /// <summary>
        /// Runs on the form's thread every 50 ms and first copies the shared texts. It then handles
        /// the phase given by the sign of opacityIncrement: counting ticks while showing, fading
        /// out, or, once opacity has reached 0, saving the timings and closing. Unless this is a
        /// first launch, it then moves the drawn position one step toward the target and repaints
        /// the new bar area.
        /// </summary>
        private void OnTimerTick()
        {
            statusLabel.Text = status;
            LoadingText = _loadingText;

            if (opacityIncrement > 0) //we are showing..
            {
                actualTicks++;
                if (Opacity < 1)
                {
                    Opacity += opacityIncrement;
                }
            }
            else if (Opacity > 0) //closing, fading out
            {
                Opacity += (opacityIncrement);
            }
            else //Opacity == 0
            {
                // Reached only after a close call has made opacityIncrement negative and the fade
                // has reached 0.
                StoreIncrements();
                Close();
            }

            if (!firstLaunch)
            {
                if (lastCompletionFraction < completionFraction)
                {
                    lastCompletionFraction += incrementPerTimerInterval;
                    // Bar width in pixels is the panel width times the drawn fraction, rounded
                    // down; for example, 300 px at 0.4 gives 120.
                    int width = (int)Math.Floor(statusPanel.ClientRectangle.Width * lastCompletionFraction);
                    int height = statusPanel.ClientRectangle.Height;
                    int x = statusPanel.ClientRectangle.X;
                    int y = statusPanel.ClientRectangle.Y;
                    if (width > 0 && height > 0)
                    {
                        progress = new Rectangle(x, y, width, height);
                        statusPanel.Invalidate(progress);
                        // Remaining ticks are (1 - fraction) / step; they are multiplied by 50 ms,
                        // converted to whole seconds and increased by one. Example: at 0.5 with
                        // step 0.01, 50 ticks make 2500 ms, so 3 seconds are shown. This text
                        // replaces the loading text copied at the start of the tick, so the
                        // loading text stays only while the bar is idle.
                        int actualSecondsMore = 1 + ((int)(TimerInterval * ((1 - lastCompletionFraction) / incrementPerTimerInterval))) / 1000;
                        if (actualSecondsMore == 1)
                        {
                            timeRemainingLabel.Text = string.Format(Resources.Only1SecondRemaining);
                        }
                        else
                        {
                            timeRemainingLabel.Text = string.Format(Resources.NSecondsRemainingFormat, actualSecondsMore);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills only the current bar rectangle with a horizontal gradient from the initial to the
        /// final color, so the gradient always spans the drawn width. Nothing is drawn on a first
        /// launch or before the second showing tick.
        /// </summary>
        private void RefreshProgressBar(PaintEventArgs e)
        {
            if (!firstLaunch)
            {
                if (e.ClipRectangle.Width > 0 && actualTicks > 1 && progress.Width > 0 && progress.Height > 0) //only first time it should be 0
                {
                    var brush = new System.Drawing.Drawing2D.LinearGradientBrush(progress,
                                                    initialProgressBarForeColor, finalProgressBarForeColor,
                                        System.Drawing.Drawing2D.LinearGradientMode.Horizontal);

                    e.Graphics.FillRectangle(brush, progress);
                }
            }
        }

        #endregion


        /// <summary>
        /// Runs when the form is first shown, after ShowForm has set the texts. It hides each
        /// server or database row whose value is blank, together with that row's title.
        /// </summary>
        private void SplashScreen_Load(object sender, EventArgs e)
        {
            serverLabel.Visible = !string.IsNullOrWhiteSpace(serverLabel.Text);
            serverTitleLabel.Visible = serverLabel.Visible;
            databaseLabel.Visible = !string.IsNullOrWhiteSpace(databaseLabel.Text);
            databaseTitleLabel.Visible = databaseLabel.Visible;
        }

        /// <summary>
        /// The components container owns the timer and the tooltip, so disposing it also stops the
        /// timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates the child controls, applies their layout and text from the form's resource file
        /// and wires the event handlers. The constructor calls it first because the property
        /// setters use these controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
            this.statusLabel = new System.Windows.Forms.Label();
            this.statusPanel = new System.Windows.Forms.Panel();
            this.timeRemainingLabel = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.titleLabel = new System.Windows.Forms.Label();
            this.serverTitleLabel = new System.Windows.Forms.Label();
            this.serverLabel = new System.Windows.Forms.Label();
            this.databaseLabel = new System.Windows.Forms.Label();
            this.databaseTitleLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.closeImageButton = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.closeImageButton)).BeginInit();
            this.SuspendLayout();
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.BackColor = System.Drawing.Color.Transparent;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.DoubleClick += new System.EventHandler(this.SplashScreen_DoubleClick);
            // 
            // statusPanel
            // 
            resources.ApplyResources(this.statusPanel, "statusPanel");
            this.statusPanel.BackColor = System.Drawing.Color.Gainsboro;
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlStatus_Paint);
            this.statusPanel.DoubleClick += new System.EventHandler(this.SplashScreen_DoubleClick);
            // 
            // timeRemainingLabel
            // 
            resources.ApplyResources(this.timeRemainingLabel, "timeRemainingLabel");
            this.timeRemainingLabel.BackColor = System.Drawing.Color.Transparent;
            this.timeRemainingLabel.Name = "timeRemainingLabel";
            this.timeRemainingLabel.DoubleClick += new System.EventHandler(this.SplashScreen_DoubleClick);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.Name = "titleLabel";
            // 
            // serverTitleLabel
            // 
            resources.ApplyResources(this.serverTitleLabel, "serverTitleLabel");
            this.serverTitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.serverTitleLabel.Name = "serverTitleLabel";
            // 
            // serverLabel
            // 
            resources.ApplyResources(this.serverLabel, "serverLabel");
            this.serverLabel.BackColor = System.Drawing.Color.Transparent;
            this.serverLabel.Name = "serverLabel";
            // 
            // databaseLabel
            // 
            resources.ApplyResources(this.databaseLabel, "databaseLabel");
            this.databaseLabel.BackColor = System.Drawing.Color.Transparent;
            this.databaseLabel.Name = "databaseLabel";
            // 
            // databaseTitleLabel
            // 
            resources.ApplyResources(this.databaseTitleLabel, "databaseTitleLabel");
            this.databaseTitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.databaseTitleLabel.Name = "databaseTitleLabel";
            // 
            // versionLabel
            // 
            resources.ApplyResources(this.versionLabel, "versionLabel");
            this.versionLabel.BackColor = System.Drawing.Color.Transparent;
            this.versionLabel.Name = "versionLabel";
            // 
            // closeImageButton
            // 
            resources.ApplyResources(this.closeImageButton, "closeImageButton");
            this.closeImageButton.BackColor = System.Drawing.Color.Transparent;
            this.closeImageButton.Image = global::Cake.SplashScreen.Properties.Resources.ASPA;
            this.closeImageButton.Name = "closeImageButton";
            this.closeImageButton.TabStop = false;
            this.toolTip1.SetToolTip(this.closeImageButton, resources.GetString("closeImageButton.ToolTip"));
            this.closeImageButton.Click += new System.EventHandler(this.closeImageButton_Click);
            // 
            // SplashScreen
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundImage = global::Cake.SplashScreen.Properties.Resources.SplashScreen_KM;
            this.Controls.Add(this.closeImageButton);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.databaseLabel);
            this.Controls.Add(this.databaseTitleLabel);
            this.Controls.Add(this.serverLabel);
            this.Controls.Add(this.serverTitleLabel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.timeRemainingLabel);
            this.Controls.Add(this.statusPanel);
            this.Controls.Add(this.statusLabel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SplashScreen_Load);
            this.DoubleClick += new System.EventHandler(this.SplashScreen_DoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SplashScreen_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SplashScreen_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.closeImageButton)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Signature that Close uses to re-invoke itself on the form's thread.
        /// </summary>
        private delegate void CloseCallBack();
    }
}

/*
 * Runs a WPF splash window on its own STA thread, and any other thread can show it, update its
 * status text and close it through static methods. ShowSplashScreen starts that thread with a
 * packed argument array and then blocks on a semaphore. It is released once the window's Loaded
 * handler has placed the instance and its dispatcher in static fields. SetStatus and CloseForm
 * then marshal onto that dispatcher and touch the instance under a shared lock. The Closed handler
 * clears those fields, and ShowForm's cleanup disposes the window and shuts its dispatcher down,
 * so a later ShowSplashScreen starts a fresh thread. GetModelByApplication sets the view model's
 * images, margins, colours and server/database text from the application type and, for KM, from
 * two static flags that must be set beforehand.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Cake.Utilities;
using Log = Core.Logging.CoreLog;
using Cake.SplashScreen.SplashScreen_v18;
using Privara.Windows.MVVM.Commands;
using System.Windows.Media.Animation;
using System.Linq;

namespace Cake.SplashScreen.SplashScreen_v18
{
    public partial class SplashScreen : Window, IDisposable
    {
        #region Singleton

        /// <summary>
        /// Lock taken by ShowForm while it builds the window, by the Loaded and Closed handlers
        /// when they set or clear the static references below, and by the dispatched bodies of
        /// SetStatus and CloseForm around their use of the instance.
        /// </summary>
        private static readonly object mutex = new object();
        /// <summary>
        /// Starts at a count of zero with a maximum of one. The WaitOne in ShowSplashScreen
        /// therefore blocks until the Loaded handler releases it, which keeps the caller from
        /// returning before the splash dispatcher is known.
        /// </summary>
        private static readonly Semaphore semaphoreInitalizeSplash = new Semaphore(0, 1);

        /// <summary>
        /// The live window. Only the Loaded handler sets it and the Closed handler clears it, so
        /// null means no splash is up or it has not finished loading.
        /// </summary>
        private static SplashScreen splashScreenInstance = null;
        /// <summary>
        /// Dispatcher of the splash thread. SetStatus and CloseForm do nothing while it is null.
        /// </summary>
        private static System.Windows.Threading.Dispatcher splashDispatcher = null;
        /// <summary>
        /// The thread running ShowForm. ShowSplashScreen looks at it together with
        /// splashScreenInstance to decide whether a new thread must be started.
        /// </summary>
        private static Thread myThread = null;

        #endregion

        #region Variables

        /// <summary>
        /// View model created by GetModelByApplication through its ref parameter and assigned as
        /// DataContext. Window_MouseLeftButtonDown reads it and Dispose sets it to null.
        /// </summary>
        private SplashScreenViewModel ssvm;

        /// <summary>
        /// Both flags are read only while the KM view model is built, so set them before
        /// ShowSplashScreen. IsZaldatix is checked first and wins if both are true.
        /// </summary>
        public static bool IsZaldatix = false;
        public static bool isRalsaren = false;

        #endregion

        #region Check if a Window is Open

        /// <summary>
        /// With a null or empty name, any open window of type T counts. Otherwise only a window
        /// whose Name matches the given string exactly, case included, counts. The search covers
        /// Application.Current.Windows.
        /// </summary>
        public static bool IsWindowOpen<T>(string name = "") where T : Window
        {
            return string.IsNullOrEmpty(name)
               ? Application.Current.Windows.OfType<T>().Any()
               : Application.Current.Windows.OfType<T>().Any(w => w.Name.Equals(name));
        }
        #endregion

        #region External Methods

        /// <summary>
        /// Shows the splash screen empty mode only with an AppName
        /// </summary>
        public static void ShowSplashScreen(AppType.AppTypeEnum appType, string initialText = "", string server = "", string database = "", string serverTitle = "", string databaseTitle = "")
        {
            try
            {
                // A new thread is started in two cases: nothing exists yet (no thread and no
                // instance), or a thread reference exists but its state is not Running. When an
                // instance exists without a thread, or the thread is Running, the call returns at
                // once and the new text and server values are ignored.
                bool needsWaiting = false;
                if (myThread == null && splashScreenInstance == null)
                {
                    needsWaiting = true;
                }
                else if (myThread != null && myThread.ThreadState != ThreadState.Running)
                {
                    needsWaiting = true;
                    // The stale reference is dropped before a new thread replaces it below.
                    myThread = null;
                }
                if (needsWaiting)
                {
                    // ShowForm runs on this thread for the whole life of the window, including the
                    // message loop inside ShowDialog.
                    myThread = new Thread(new ParameterizedThreadStart(ShowForm));
                    myThread.Name = "MAIN THREAD - SHOW";
                    //new STA thread
                    myThread.TrySetApartmentState(ApartmentState.STA);

                    // ShowForm unpacks this array by position in this order: app type, initial
                    // text, server, database, server title, database title. Changing the order
                    // here needs the same change in ShowForm.
                    myThread.Start(new object[] { appType, initialText, server, database, serverTitle, databaseTitle });

                    // Blocks until the Loaded handler releases the semaphore. On return,
                    // splashDispatcher and splashScreenInstance are already set, so an immediate
                    // SetStatus reaches the window.
                    semaphoreInitalizeSplash.WaitOne();
                }
            }
            catch (Exception exc)
            {
                // Failures are logged and swallowed, so the caller never sees an exception from
                // this method.
                Log.GetInstance().WriteException(exc);
            }
        }


        /// <summary>
        /// Set the current Status
        /// </summary>
        /// <param name="newStatus"></param>
        public static void SetStatus(string newStatus)
        {
            try
            {
                // Before the window has loaded, or after it has closed, the new status is silently
                // dropped.
                if (splashDispatcher != null)
                {
                    // Invoke runs the update on the splash thread, which owns the window and its
                    // DataContext, and returns only after the text has been assigned.
                    splashDispatcher.Invoke(new Action(() =>
                    {
                        lock (mutex)
                        {
                            // The instance is checked again under the lock because the window may
                            // have closed between the dispatcher check and this body running. The
                            // DataContext is the SplashScreenViewModel assigned in the
                            // constructor.
                            if (splashScreenInstance != null)
                                ((SplashScreenViewModel)splashScreenInstance.DataContext).SplashScreenText = newStatus;
                        }
                    }));
                }
            }
            catch (Exception exc)
            {
                Log.GetInstance().WriteException(exc);
            }
        }

        /// <summary>
        /// Close the Form
        /// </summary>
        public static void ShutDown()
        {
            try
            {
                // Same path as CloseForm, wrapped in its own try so any exception ends up in the
                // log.
                CloseForm();
            }
            catch (Exception exc)
            {
                Log.GetInstance().WriteException(exc);
            }
        }

        #endregion

        #region Internal Methods (Dispatch)

        /// <summary>
        /// Shows the splash window and keeps a reference to it to be closed later.
        /// </summary>
        private static void ShowForm(object parameters)
        {
            // Declared outside the try so the finally block can dispose the window and stop its
            // dispatcher, whether ShowDialog returned normally or an exception was thrown.
            SplashScreen localInstance = null;
            System.Windows.Threading.Dispatcher localDispatcher = null;
            try
            {
                // Entered explicitly instead of with a lock statement so it can be released before
                // ShowDialog, which blocks until the window closes. The finally block releases it
                // only when an exception left it held.
                Monitor.Enter(mutex);
                // Each slot is used only if present and of the exact expected type. Otherwise the
                // default stays: QUARINOR, or an empty string.
                object[] parametersArray = parameters as object[];
                //por defecto el app paso será el general del SQA RECORD
                //el texto inicial puede venir vacío tmb, y tmb puede venir la ruta hacia el app, pero no se mostrará nada si 
                //el appName esta definido
                AppType.AppTypeEnum appName = AppType.AppTypeEnum.QUARINOR;
                // Slot 1 carries the caller's initial text. It is stored here as appPath and
                // passed into the constructor's initialText parameter, so it becomes the first
                // status line shown.
                string appPath = string.Empty;
                //#EntitySK - SIM - Splash - BEGIN
                //por defecto ponemos las string empty para que se tengan que validar dentro del metodo que setea el font el 
                //cuadro de lo que nos interesa y poner el '---' que sera dependiendo si vienen setteadas, y a la vez la ruta 
                //de lo demás imagenes es por eso que ese metodo debe saber el tipo de app mandado y si estan separadas y asi 
                //poner un image u otro dynamic.
                string server = string.Empty;
                string database = string.Empty;
                //#EntitySK - SIM - Splash - END
                string serverTitle = string.Empty;
                string databaseTitle = string.Empty;
                if (parametersArray.Length > 0 && parametersArray[0].GetType() == typeof(AppType.AppTypeEnum))
                    appName = (AppType.AppTypeEnum)parametersArray[0];
                if (parametersArray.Length > 1 && parametersArray[1] is string)
                    appPath = (string)parametersArray[1];
                if (parametersArray.Length > 2 && parametersArray[2] is string)
                    server = (string)parametersArray[2];
                if (parametersArray.Length > 3 && parametersArray[3] is string)
                    database = (string)parametersArray[3];
                if (parametersArray.Length > 4 && parametersArray[4] is string)
                    serverTitle = (string)parametersArray[4];
                if (parametersArray.Length > 5 && parametersArray[5] is string)
                    databaseTitle = (string)parametersArray[5];

                // The view model is built inside this constructor while the lock is still held, so
                // the KM flags are read here on the splash thread.
                localInstance = new SplashScreen(appName, server, database, appPath);
                // Captured in a local so the finally block can shut this dispatcher down even
                // after the Closed handler has cleared the static field.
                localDispatcher = localInstance.Dispatcher;

                // Runs on the splash thread once the window has loaded. Only at that point are the
                // statics published and the waiting ShowSplashScreen caller released.
                localInstance.Loaded += delegate(object s, RoutedEventArgs e)
                {
                    lock (mutex)
                    {
                        splashDispatcher = localDispatcher;
                        splashScreenInstance = localInstance;
                    }
                    // Released once per shown window, matching the single WaitOne in
                    // ShowSplashScreen.
                    semaphoreInitalizeSplash.Release();
                };
                // Clearing all three references, myThread included, makes the next
                // ShowSplashScreen take its first branch and start a fresh thread.
                localInstance.Closed += delegate(object s, EventArgs e)
                {
                    lock (mutex)
                    {
                        splashScreenInstance = null;
                        splashDispatcher = null;
                        myThread = null;
                    }
                };

                // Released before the modal loop starts, so the lock is not held for the whole
                // time the window is open.
                Monitor.Exit(mutex);

                // Runs the window's modal loop on this thread and returns only after the window
                // closes, normally through CloseForm. The return that follows still passes through
                // the finally block.
                localInstance.ShowDialog();
                return;
            }
            catch (Exception exc)
            {
                // Exceptions from building or showing the window are logged, and the cleanup below
                // still runs.
                Log.GetInstance().WriteException(exc);
            }
            finally
            {
                // Monitor.IsEntered checks the current thread, so this is true only when an
                // exception was thrown before the explicit Exit above.
                if (Monitor.IsEntered(mutex))
                    Monitor.Exit(mutex);
                // Dispose stops the image animations and drops references. Its errors are ignored
                // so the dispatcher shutdown below still runs.
                if (localInstance != null)
                {
                    try
                    {
                        localInstance?.Dispose();
                    }
                    catch (Exception) { }
                }
                // Shutting down this thread's dispatcher lets the thread finish once ShowForm
                // returns.
                if (localDispatcher != null)
                {
                    try
                    {
                        localDispatcher?.InvokeShutdown();
                    }
                    catch (Exception) { }
                }
                // Forces a full collection and waits for finalizers so the window's resources are
                // reclaimed as the splash thread ends.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// Close the splash window previously opened.
        /// </summary>
        public static void CloseForm()
        {
            try
            {
                // With no published dispatcher, for example before the first show or after the
                // window has closed, the call does nothing.
                if (splashDispatcher != null)
                {
                    // The window can only be closed on its own thread. Invoke waits until
                    // CloseSplashScreen has returned.
                    splashDispatcher.Invoke(new Action(() =>
                    {
                        lock (mutex)
                        {
                            // Checked again under the lock because the Closed handler may already
                            // have cleared the instance.
                            if (splashScreenInstance != null)
                                splashScreenInstance.CloseSplashScreen();
                        }
                    }));
                }
            }
            catch (Exception exc)
            {
                Log.GetInstance().WriteException(exc);
            }
        }

        #endregion

        #region Internal Methods (Thread)

        /// <summary>
        /// The fourth argument is the initial status text. DataContext is assigned only after
        /// GetModelByApplication has filled the view model, so bindings pick up the finished
        /// values.
        /// </summary>
        private SplashScreen(AppType.AppTypeEnum app, string server, string database, string initialText)
        {
            InitializeComponent();
            GetModelByApplication(app, server, database, initialText, ref ssvm);
            DataContext = ssvm;
        }

        /// <summary>
        /// Close this splashScreen
        /// </summary>
        private void CloseSplashScreen()
        {
            try
            {
                // Closing raises the Closed handler set up in ShowForm, which clears the static
                // references, and ends the ShowDialog call there.
                Close();
            }
            catch (Exception exc)
            {
                Log.GetInstance().WriteException(exc);
            }
        }
        #endregion


        #region EventHandlers
        /// <summary>
        /// Handles the MouseDown event of the Window object, This is required to be
        /// able to drag window anywhere on desktop.
        /// </summary>
        /// <param name="sender">the object which is objected the event.</param>
        /// <param name="e">Mouse Event argument.</param>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only the left button starts a drag. DragMove requires the left button to be pressed
            // and throws otherwise.
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// - Convert a boolean value to a visibility state.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private Visibility BooleanToVisibility(bool value)
        {
            // Collapsed rather than Hidden, so a panel that is turned off also takes no layout
            // space.
            if (value)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }

        /// <summary>
        /// - Return the ViewModel of the SplashScreen depending the App
        /// </summary>
        /// <param name="app"></param>
        private void GetModelByApplication(AppType.AppTypeEnum app, string server, string database, string initialText, ref SplashScreenViewModel ssvm)
        {
            // A new view model is created on every call and handed back through ref. For an app
            // type with no case below, only CloseCommand is set on it.
            ssvm = new SplashScreenViewModel();
            // Each case sets the images, sizes and margins for one product. Margins are
            // Thickness(left, top, right, bottom).
            switch (app)
            {
                case AppType.AppTypeEnum.QUARINOR:
                    #region QUARINOR
                    //Name
                    ssvm.SplashScreenExeName = WindowExtension.GetCurrentExeTitle().ToUpper();
                    // Only QUARINOR, RAT and VV set the exe-name line, using the running
                    // executable's title in upper case. The other cases leave it at the view
                    // model's default.
                    ssvm.SplashScreenExeNameMargin = new Thickness(0, 0, 0, 83);
                    // Colour given as ARGB with alpha 255, so the brush is fully opaque.
                    ssvm.SplashScreenExeNameForegorund = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 166, 223, 0));
                    ssvm.SplashScreenText = initialText;
                    ssvm.MainImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/QUARINOR/SQA_Splash.png";
                    ssvm.SplashScreenTextMargin = new Thickness(125, 0, 0, 63);
                    ssvm.SplashScreenTextForegorund = System.Windows.Media.Brushes.LightGray;

                    ssvm.OverlayImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/QUARINOR/iconSQA.png";
                    ssvm.OverlayImageHeight = 280; ssvm.OverlayImageWidth = 280;
                    ssvm.OverlayImageMargin = new Thickness(28, 0, 0, 24);

                    ssvm.OverlayEffectImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/QUARINOR/iconSQA_sombra.png";
                    ssvm.OverlayEffectImageHeight = 280; ssvm.OverlayEffectImageWidth = 280;
                    ssvm.OverlayEffectImageMargin = new Thickness(30, 0, 0, 22);

                    // The server panel is visible only when both server and database are
                    // non-blank. This is decided before blanks are replaced by "---" below,
                    // because the placeholder would otherwise always make it visible. For example,
                    // server "SRV01" and database "  " give a collapsed panel with texts "SRV01"
                    // and "---".
                    ssvm.ServerPanelVisible = BooleanToVisibility(((!string.IsNullOrWhiteSpace(server)) && (!string.IsNullOrWhiteSpace(database))));
                    if (string.IsNullOrWhiteSpace(server))
                        server = "---";
                    if (string.IsNullOrWhiteSpace(database))
                        database = "---";
                    ssvm.SplashScreenServerText = server;
                    ssvm.SplashScreenDatabaseText = database;

                    ssvm.SplashScreenServerDBMargin = new Thickness(125, 0, 0, 47);

                    #endregion
                    break;
                case AppType.AppTypeEnum.RAT:
                    #region RAT
                    //Name
                    ssvm.SplashScreenExeName = WindowExtension.GetCurrentExeTitle().ToUpper();
                    ssvm.SplashScreenExeNameMargin = new Thickness(0, 0, 0, 85);
                    ssvm.SplashScreenExeNameForegorund = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 84, 187, 172));
                    ssvm.SplashScreenText = initialText;
                    ssvm.MainImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/RAT/RAT_Splash.png";
                    ssvm.SplashScreenTextMargin = new Thickness(125, 0, 0, 65);
                    ssvm.SplashScreenTextForegorund = System.Windows.Media.Brushes.LightGray;

                    ssvm.OverlayImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/RAT/iconRAT.png";
                    ssvm.OverlayImageHeight = 280; ssvm.OverlayImageWidth = 280;
                    ssvm.OverlayImageMargin = new Thickness(35, 0, 0, 28);

                    // RAT reuses the QUARINOR shadow image as its effect layer.
                    ssvm.OverlayEffectImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/QUARINOR/iconSQA_sombra.png";
                    ssvm.OverlayEffectImageHeight = 280; ssvm.OverlayEffectImageWidth = 280;
                    ssvm.OverlayEffectImageMargin = new Thickness(37, 0, 0, 30);

                    // Same visibility rule and "---" substitution as QUARINOR; only the bottom
                    // margin of the server/database block differs.
                    ssvm.ServerPanelVisible = BooleanToVisibility(((!string.IsNullOrWhiteSpace(server)) && (!string.IsNullOrWhiteSpace(database))));
                    if (string.IsNullOrWhiteSpace(server))
                        server = "---";
                    if (string.IsNullOrWhiteSpace(database))
                        database = "---";
                    ssvm.SplashScreenServerText = server;
                    ssvm.SplashScreenDatabaseText = database;

                    ssvm.SplashScreenServerDBMargin = new Thickness(125, 0, 0, 50);
                    #endregion
                    break;
                case AppType.AppTypeEnum.SIM:
                    #region SIM
                    ssvm.SplashScreenText = initialText;
                    ssvm.MainImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/SIM/SIM_Splash.png";
                    ssvm.SplashScreenTextMargin = new Thickness(125, 0, 0, 52);
                    ssvm.SplashScreenTextForegorund = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#333333"));

                    // SIM is the only case that sets ZIndexEffect; every other case keeps the view
                    // model's default.
                    ssvm.ZIndexEffect = 99;

                    ssvm.OverlayImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/SIM/SIPLogoWWords.png";
                    ssvm.OverlayImageHeight = 320; ssvm.OverlayImageWidth = 320;
                    ssvm.OverlayImageMargin = new Thickness(32, 0, 0, 10);

                    ssvm.OverlayEffectImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/SIM/IconsSIP.png";
                    ssvm.OverlayEffectImageHeight = 300; ssvm.OverlayEffectImageWidth = 300;
                    ssvm.OverlayEffectImageMargin = new Thickness(32, 0, 0, 10);

                    // Same visibility rule and placeholder order as the other products, checked
                    // before the substitution.
                    ssvm.ServerPanelVisible = BooleanToVisibility(((!string.IsNullOrWhiteSpace(server)) && (!string.IsNullOrWhiteSpace(database))));
                    if (string.IsNullOrWhiteSpace(server))
                        server = "---";
                    if (string.IsNullOrWhiteSpace(database))
                        database = "---";
                    ssvm.SplashScreenServerText = server;
                    ssvm.SplashScreenDatabaseText = database;

                    ssvm.SplashScreenServerDBMargin = new Thickness(125, 0, 0, 34);

                    #endregion
                    break;
                case AppType.AppTypeEnum.TRACE:
                    #region TRACE
                    ssvm.SplashScreenText = initialText;
                    ssvm.MainImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/TRACE/TRACE_Splash.png";
                    ssvm.SplashScreenTextMargin = new Thickness(125, 0, 0, 52);
                    ssvm.SplashScreenTextForegorund = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#333333"));

                    ssvm.OverlayImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/TRACE/TraceIcon.png";
                    ssvm.OverlayImageHeight = 250; ssvm.OverlayImageWidth = 250;
                    ssvm.OverlayImageMargin = new Thickness(33, 0, 0, 35);

                    ssvm.OverlayEffectImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/TRACE/shadowLink.png";
                    ssvm.OverlayEffectImageHeight = 250; ssvm.OverlayEffectImageWidth = 250;
                    ssvm.OverlayEffectImageMargin = new Thickness(34, 0, 0, 37);

                    ssvm.ServerPanelVisible = BooleanToVisibility(((!string.IsNullOrWhiteSpace(server)) && (!string.IsNullOrWhiteSpace(database))));
                    if (string.IsNullOrWhiteSpace(server))
                        server = "---";
                    if (string.IsNullOrWhiteSpace(database))
                        database = "---";
                    ssvm.SplashScreenServerText = server;
                    ssvm.SplashScreenDatabaseText = database;

                    ssvm.SplashScreenServerDBMargin = new Thickness(125, 0, 0, 34);

                    #endregion
                    break;
                case AppType.AppTypeEnum.KM:
                    #region KM
                    // KM reads the two static flags in four separate blocks. The first three each
                    // pick the Zaldatix, Ralsaren or default layout for one aspect: background,
                    // overlay, and effect layer. The last one handles the database text.
                    ssvm.SplashScreenText = initialText;
                    if (IsZaldatix)
                    {
                        ssvm.MainImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/KM/Splash_Cuadro.png";
                        ssvm.SplashScreenTextMargin = new Thickness(69, 20, 0, 30);
                    } else if (isRalsaren)
                    {
                        ssvm.MainImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/KM/KM_Ralsaren_Splash.png";
                        ssvm.SplashScreenTextMargin = new Thickness(117, 0, 0, 66);
                    } 
                    else
                    {
                        ssvm.MainImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/KM/KM_Splash.png";
                        ssvm.SplashScreenTextMargin = new Thickness(117, 0, 0, 66);
                    }
                    ssvm.SplashScreenTextForegorund = System.Windows.Media.Brushes.LightGray;

                    if (IsZaldatix)
                    {
                        // For Zaldatix the overlay reuses the background image at a size of 0 by
                        // 0, so no separate icon appears over the background.
                        ssvm.OverlayImageSource = ssvm.MainImageSource;
                        ssvm.OverlayImageHeight = 0; ssvm.OverlayImageWidth = 0;
                        ssvm.OverlayImageMargin = new Thickness(18, 0, 0, 82);
                    } else if (isRalsaren)
                    {
                        ssvm.OverlayImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/KM/HojaRalsaren.png";
                        ssvm.OverlayImageHeight = 290; ssvm.OverlayImageWidth = 290;
                        ssvm.OverlayImageMargin = new Thickness(15, 19, 0, 85);
                    }
                    else
                    {
                        ssvm.OverlayImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/KM/iconKnowledgeManager.png";
                        ssvm.OverlayImageHeight = 300; ssvm.OverlayImageWidth = 300;
                        ssvm.OverlayImageMargin = new Thickness(18, 0, 0, 82);
                    }

                    if (IsZaldatix)
                    {
                        // The effect layer gets the same 0 by 0 treatment. The server/database
                        // margin set here is replaced by the one assigned in the database-only
                        // block below.
                        ssvm.OverlayEffectImageSource = ssvm.MainImageSource;
                        ssvm.OverlayEffectImageHeight = 0; ssvm.OverlayEffectImageWidth = 0;
                        ssvm.SplashScreenServerDBMargin = new Thickness(217, 50, 0, 0);
                        ssvm.OverlayEffectImageMargin = new Thickness(20, 0, 0, 82);
                    } else if (isRalsaren)
                    {
                        // For Ralsaren this sets the overlay size again and moves the overlay's
                        // top margin from 19 to 17. The net overlay margin is therefore (15, 17,
                        // 0, 85).
                        ssvm.OverlayImageHeight = 290; ssvm.OverlayImageWidth = 290;
                        ssvm.OverlayImageMargin = new Thickness(15, 17, 0, 85);
                    } 
                    else
                    {
                        ssvm.OverlayEffectImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/KM/iconKnowledgeManager.png";
                        ssvm.OverlayEffectImageHeight = 300; ssvm.OverlayEffectImageWidth = 300;
                        ssvm.OverlayEffectImageMargin = new Thickness(20, 0, 0, 82);
                    }

                    // KM shows only the database, through ServerPanelVisibleJustDB, and does not
                    // replace a blank value with "---". The two branches differ only in the
                    // margin.
                    if (IsZaldatix)
                    {
                        ssvm.ServerPanelVisibleJustDB = BooleanToVisibility(((!string.IsNullOrWhiteSpace(database))));
                        ssvm.SplashScreenDatabaseText = database;
                        ssvm.SplashScreenServerDBMargin = new Thickness(69, 0, 0, 14);
                    }
                    else
                    {
                        ssvm.ServerPanelVisibleJustDB = BooleanToVisibility(((!string.IsNullOrWhiteSpace(database))));
                        ssvm.SplashScreenDatabaseText = database;
                        ssvm.SplashScreenServerDBMargin = new Thickness(117, 0, 0, 51);
                    }
                    #endregion
                    break;
                case AppType.AppTypeEnum.SKY:
                    #region SKY

                    ssvm.SplashScreenText = initialText;
                    ssvm.MainImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/SKY/SKY_Splash.png";
                    ssvm.SplashScreenTextMargin = new Thickness(125, 0, 0, 63);
                    ssvm.SplashScreenTextForegorund = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#333333"));
                    
                    ssvm.OverlayImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/SKY/iconScalaPlat.png";
                    ssvm.OverlayImageHeight = 300; ssvm.OverlayImageWidth = 300;
                    ssvm.OverlayImageMargin = new Thickness(33, 0, 0, 35);

                    ssvm.OverlayEffectImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/SKY/ScalaPlat_shadow.png";
                    ssvm.OverlayEffectImageHeight = 300; ssvm.OverlayEffectImageWidth = 300;
                    ssvm.OverlayEffectImageMargin = new Thickness(40, 5, 0, 0);

                    // Same visibility rule and "---" substitution as the other products.
                    ssvm.ServerPanelVisible = BooleanToVisibility(((!string.IsNullOrWhiteSpace(server)) && (!string.IsNullOrWhiteSpace(database))));
                    if (string.IsNullOrWhiteSpace(server))
                        server = "---";
                    if (string.IsNullOrWhiteSpace(database))
                        database = "---";
                    ssvm.SplashScreenServerText = server;
                    ssvm.SplashScreenDatabaseText = database;

                    ssvm.SplashScreenServerDBMargin = new Thickness(125, 0, 0, 46);

                    #endregion
                    break;
                case AppType.AppTypeEnum.VV:
                    #region V&V
                    ssvm.SplashScreenExeName = WindowExtension.GetCurrentExeTitle().ToUpper();
                    ssvm.SplashScreenExeNameMargin = new Thickness(0, 0, 0, 83);
                    ssvm.SplashScreenExeNameForegorund = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 186, 74, 0));
                    ssvm.SplashScreenText = initialText;
                    ssvm.MainImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/VandV/VV_Splash.png";
                    ssvm.SplashScreenTextMargin = new Thickness(125, 0, 0, 63);
                    ssvm.SplashScreenTextForegorund = System.Windows.Media.Brushes.LightGray;

                    ssvm.OverlayImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/VandV/VandV.png";
                    ssvm.OverlayImageHeight = 230; ssvm.OverlayImageWidth = 230;
                    ssvm.OverlayImageMargin = new Thickness(20, -90, 0, 20);

                    ssvm.OverlayEffectImageSource = "pack://application:,,,/Cake.SplashScreen;component/SplashScreen_v18/Images/VandV/VandV_bw.png";
                    ssvm.OverlayEffectImageHeight = 230; ssvm.OverlayEffectImageWidth = 230;
                    ssvm.OverlayEffectImageMargin = new Thickness(44, 0, 0, 24);

                    ssvm.ServerPanelVisible = BooleanToVisibility(((!string.IsNullOrWhiteSpace(server)) && (!string.IsNullOrWhiteSpace(database))));
                    if (string.IsNullOrWhiteSpace(server))
                        server = "---";
                    if (string.IsNullOrWhiteSpace(database))
                        database = "---";
                    ssvm.SplashScreenServerText = server;
                    ssvm.SplashScreenDatabaseText = database;

                    ssvm.SplashScreenServerDBMargin = new Thickness(125, 0, 0, 47);
                    #endregion
                    break;
                default:
                    break;
            }

            // Every app type, the default case included, gets a CloseCommand that closes through
            // the same CloseForm path as the static API.
            ssvm.CloseCommand = new DelegateCommand<object>((o) =>
            {
                CloseThisSplash();
            });
        }

        #endregion

        #region Dispose

        private bool disposedValue = false;

        /// <summary>
        /// disposedValue makes repeated calls do nothing. Passing null to BeginAnimation removes
        /// any running opacity animation from the two images before their fields are cleared.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    OverlayImage.BeginAnimation(UIElement.OpacityProperty, null);
                    OverlayEffectImage.BeginAnimation(UIElement.OpacityProperty, null);
                    OverlayImage = null;
                    OverlayEffectImage = null;
                    ssvm = null;
                }

                disposedValue = true;
            }
        }
        /// <summary>
        /// Called from ShowForm's finally block after ShowDialog has returned. There is no
        /// finalizer, so only the managed cleanup in Dispose(true) ever runs.
        /// </summary>
        public void Dispose()
        {
            // No cambie este código. Coloque el código de limpieza en el anterior Dispose(bool disposing).
            Dispose(true);
        }
        #endregion

        /// <summary>
        /// Reached from CloseCommand on the splash thread. CloseForm then invokes onto this same
        /// thread's dispatcher.
        /// </summary>
        private void CloseThisSplash()
        {
            CloseForm();
        }

        private void StackPanel_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Hovering dims the close image to 0.5, and leaving restores it to 0.7.
            CloseImage.Opacity = 0.5;
        }

        private void StackPanel_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            CloseImage.Opacity = 0.7;
        }

        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The second check sees the value the first one just wrote. A Visible value is
            // collapsed and then made Visible again, and a Collapsed value becomes Visible. The
            // method therefore ends with Visible in both cases, while Hidden is left unchanged.
            if (ssvm.CloseVisibility == Visibility.Visible)
            {
                ssvm.CloseVisibility = Visibility.Collapsed;
            }
            if (ssvm.CloseVisibility == Visibility.Collapsed)
            {
                ssvm.CloseVisibility = Visibility.Visible;
            }
        }
    }

}

/*
 * Starts the application. Main first normalizes the arguments and then runs a single-instance
 * Windows Forms application built on the Visual Basic application model. The framework calls the
 * overrides in this order: OnInitialize sets up rotating trace files and checks activation,
 * OnStartup starts the imaging library and ReviewerGlobal, and OnCreateMainForm builds MainForm
 * and passes it the arguments. Later launches forward their command lines to that same form. On
 * exit, OnShutdown stops ReviewerGlobal, and Main's finally block disposes the queue manager and
 * sets MainForm.Shutdown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using Reviewer.Common.Activation;
using Reviewer.Common;
using Reviewer.Localization;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.Utility;
using Microsoft.VisualBasic.ApplicationServices;
using LorbeRio.Common.Lib;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.Queue;

using System.Deployment.Application;

namespace Reviewer
{
    public static class Program
    {
        private static readonly String _defaultAppConfigPath = @"Pririren\Reviewer\Config";

        public const String DockingConfigurationFileName = @"Dock.config";
        public const String TraceSubDir = @"Trace";
        public const String TraceFileExt = @".trace";
        public const int    MaxTraceFiles = 5;

        [STAThread]
        public static void Main(String[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // ActivationContext is non-null only when the application was started through a
                // deployment manifest. That keeps the ApplicationDeployment call off ordinary
                // launches.
                if (AppDomain.CurrentDomain.ActivationContext != null)
                {
                    if (Program.IsNetworkDeployed())
                    {
                        // Takes the query part of the activation data as arguments. For example,
                        // "app.application?a=1&b=2" splits on '?' into two parts, and the second
                        // part splits on '&' into "a=1" and "b=2". Without exactly one '?', args
                        // keeps the whole '?'-split array.
                        args = AppDomain.CurrentDomain.SetupInformation.ActivationArguments.ActivationData[0].Split(new char[] { '?' });

                        if (args.Length == 2)
                        {
                            args = args[1].Split(new char[] { '&' });
                        }
                    }
                }

                ApplicationInstance app = new ApplicationInstance();

                AppInfo.ProcessCommandLine(args, false);

                // Run hands these same arguments to the framework, which exposes them as
                // CommandLineArgs when the main form is created.
                app.Run(args);

            }
            catch (Exception e)
            {
                // Any exception escaping startup or the message loop is shown with its stack trace
                // rather than rethrown, so the finally block still runs.
                MessageBox.Show(e.Message + " - " + e.StackTrace);
            }
            finally
            {
                // Runs on both normal and failed exits, after Run returns once the main form has
                // closed.
                Queue.QueueManager.Instance.Dispose();
                MainForm.Shutdown = true;
            }
        }

        /// <summary>
        /// ClickOnce deployment check. Mono's System.Deployment holds no ApplicationDeployment, and
        /// a method that names it fails to compile at run time, so the check stays in a method of
        /// its own, called only under a ClickOnce activation context.
        /// </summary>
        internal static bool IsNetworkDeployed()
        {
            return ApplicationDeployment.IsNetworkDeployed;
        }

        /// <summary>
        /// Prefers a config folder under the common application data folder, and falls back to a
        /// "config" folder beside the executable if that is absent. The temporary stream folder is
        /// named after the app domain's friendly name. It runs from OnStartup, so only after the
        /// activation check has passed.
        /// </summary>
        private static void InitializeLorbeRio()
        {
            String temporaryStreamFolderName = AppDomain.CurrentDomain.FriendlyName + "-TempStreamFolder";

            String configPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                                _defaultAppConfigPath);
            if (!Directory.Exists(configPath))
            {
                configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");
            }
            Global.Start(temporaryStreamFolderName, configPath, false);
            LorbeRio.Common.Lib.Global.ParseError.ParseErrorDelegate = new LorbeRio.Common.Lib.DataElement.ParseErrorDelegate(DicomUtility.ParseErrorCallback);

            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            Global.ImplementationClassUID = "2.16.840.1.114444";
            Global.ImplementationVersionName = String.Format("{0}{1}", "RVWR", fileVersionInfo.FileVersion);
        }

        /// <summary>
        /// Writes traces under LocalApplicationData, in a Trace folder inside a folder named after
        /// the configured program name, creating both as needed. It reads ConfigurationManager, so
        /// configuration must already be loadable when OnInitialize calls it.
        /// </summary>
        private static void InitializeTracing()
        {

            string folder;
            string tracepath;
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

            folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            folder = Path.Combine(folder, ConfigurationManager.AppConfig.OemConfig.ProgramName);
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            tracepath = Path.Combine(folder, TraceSubDir);
            if (!Directory.Exists(tracepath))
            {
                Directory.CreateDirectory(tracepath);
            }

            // Rotates from the oldest index down so no file is overwritten before it moves. With
            // MaxTraceFiles 5, index 5 is deleted, 4 moves to 5, and so on until 0 moves to 1.
            // Index 0 is then free for this run, and indices 0 through 5 can exist at once.
            for (int i = MaxTraceFiles; i > 0; --i)
            {
                string s0 = Path.Combine(tracepath, String.Format("{0}.{1}{2}", AppDomain.CurrentDomain.FriendlyName, i - 1, TraceFileExt));
                string s1 = Path.Combine(tracepath, String.Format("{0}.{1}{2}", AppDomain.CurrentDomain.FriendlyName, i, TraceFileExt));
                if (File.Exists(s1))
                {
                    File.Delete(s1);
                }
                if (File.Exists(s0))
                {
                    File.Move(s0, s1);
                }
            }          
            
            
            // Flushes after every write so the file holds everything traced up to a crash.
            Trace.AutoFlush = true;

            GeneralConfiguration config = ConfigurationManager.AppConfig.GeneralConfig;
            TraceLevel traceLevel = TraceLevel.Off;

            // Maps the configured level onto System.Diagnostics levels: Low becomes Warning and
            // Medium becomes Info. High, Extreme and Custom all become Verbose, and unknown values
            // turn tracing off.
            switch (config.TraceLevel)
            {
                case ReviewerTraceLevel.Off:
                    traceLevel = TraceLevel.Off;
                    break;
                case ReviewerTraceLevel.Low:
                    traceLevel = TraceLevel.Warning;
                    break;
                case ReviewerTraceLevel.Medium:
                    traceLevel = TraceLevel.Info;
                    break;
                case ReviewerTraceLevel.High:
                case ReviewerTraceLevel.Extreme:
                case ReviewerTraceLevel.Custom:
                    traceLevel = TraceLevel.Verbose;
                    break;
                default:
                    traceLevel = TraceLevel.Off;
                    break;
            }

            // All four tracers share the one level.
            ApplicationTracer.Level = traceLevel;
            DeviceTracer.Level = traceLevel;
            ExporterTracer.Level = traceLevel;
            IOTracer.Level = traceLevel;

            // Opens the index-0 file that rotation has just moved away, so this run starts a new
            // log. The stream stays open for the listener's lifetime.
            TextWriterTraceListener listener = new TextWriterTraceListener(new FileStream(Path.Combine(tracepath, String.Format("{0}.{1}{2}", AppDomain.CurrentDomain.FriendlyName, 0, TraceFileExt)), FileMode.OpenOrCreate));
            listener.TraceOutputOptions = TraceOptions.DateTime;
            Trace.Listeners.Add(listener);

            // The header line goes through Trace directly, so it is written whatever the tracer
            // levels are.
            Trace.Write(String.Format("Initializing {0} version {1} ", ConfigurationManager.AppConfig.OemConfig.ProgramName, fileVersionInfo.FileVersion));
            Trace.WriteLine("(Release)");
            ApplicationTracer.WriteFormatted(TraceLevel.Verbose, "Initializing application tracing");
            ExporterTracer.WriteFormatted(TraceLevel.Verbose, "Initializing exporter tracing");
            IOTracer.WriteFormatted(TraceLevel.Verbose, "Initializing IO tracing");
            DeviceTracer.WriteFormatted(TraceLevel.Verbose, "Initializing Device tracer");
        }

        /// <summary>
        /// Only one process runs at a time, and the application ends once the main form closes.
        /// </summary>
        private class ApplicationInstance : WindowsFormsApplicationBase
        {
            public const int SplashDisplayTime = 2000;

            public ApplicationInstance()
                : base()
            {
                this.IsSingleInstance = true;

                this.ShutdownStyle = ShutdownMode.AfterMainFormCloses;
            }

            protected override bool OnInitialize(System.Collections.ObjectModel.ReadOnlyCollection<string> commandLineArgs)
            {
                try
                {
                    Program.InitializeTracing();
                }
                catch (Exception)
                {
                    //The tracing will throw a generalized exception if the trace is already being written to by another process.
                }

                // Activation is checked first. If it fails, base.OnInitialize is skipped, the
                // method returns false, and the framework ends the run without creating the main
                // form.
                return this.doActivation() && base.OnInitialize(commandLineArgs);
            }

            protected override bool OnUnhandledException(Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs e)
            {
                return base.OnUnhandledException(e);
            }

            /// <summary>
            /// Starts the imaging library and ReviewerGlobal before the main form is created, so
            /// the form can rely on both.
            /// </summary>
            protected override bool OnStartup(StartupEventArgs eventArgs)
            {
                Program.InitializeLorbeRio();

                ReviewerGlobal.Start();

                return base.OnStartup(eventArgs);
            }

            /// <summary>
            /// Because the application is single-instance, a second launch arrives here with its
            /// command line, which is copied and handed to the already open MainForm.
            /// </summary>
            protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
            {
                base.OnStartupNextInstance(eventArgs);
                String[] list = new String[eventArgs.CommandLine.Count];
                eventArgs.CommandLine.CopyTo(list, 0);

                ((MainForm)this.MainForm).SetCurrentArguments(list);
            }

            /// <summary>
            /// The first launch's arguments are copied out of CommandLineArgs and handed to the new
            /// form.
            /// </summary>
            protected override void OnCreateMainForm()
            {
                String[] list = new String[this.CommandLineArgs.Count];
                this.CommandLineArgs.CopyTo(list, 0);

                this.MainForm = new MainForm();
                ((MainForm)this.MainForm).SetCurrentArguments(list);
            }

            protected override void OnRun()
            {
                base.OnRun();
            }

            protected override void OnCreateSplashScreen()
            {
                base.OnCreateSplashScreen();
            }

            protected override void OnShutdown()
            {
                // Stops ReviewerGlobal before the base shutdown runs.
                ReviewerGlobal.Stop();
                base.OnShutdown();
            }

            /// <summary>
            /// Returns whether startup may continue. A missing or invalid product record shows the
            /// tamper warning and returns false, and an activated product returns true at once.
            /// Otherwise a nag dialog decides: Ignore or any unlisted result returns true, and
            /// Cancel returns false.
            /// </summary>
            private bool doActivation()
            {
                DialogResult result = DialogResult.None;
                InstallationInfo productInfo = ActivationManager.GetProductInfo();
                if (productInfo == null)
                {
                    MessageBox.Show(LocalizationHelper.GetString("TamperWarning"), ConfigurationManager.AppConfig.OemConfig.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (!productInfo.IsValid())
                {
                    MessageBox.Show(LocalizationHelper.GetString("TamperWarning"), ConfigurationManager.AppConfig.OemConfig.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (ActivationManager.Activation.IsActivated())
                {
                    return true;
                }
                NagForm nagForm = new NagForm();
                try
                {
                    nagForm.StartPosition = FormStartPosition.CenterScreen;
                    result = nagForm.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        Form activationWizard = new ActivationWizard();
                        activationWizard.StartPosition = FormStartPosition.CenterScreen;
                        result = activationWizard.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            return false;
                        }
                        // When the wizard does not end with OK, the whole check runs again, so the
                        // nag reappears until the product is activated or the user leaves it.
                        return this.doActivation();
                    }
                    else if (result == DialogResult.Ignore)
                    {
                        return true;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        return false;
                    }
                    return true; // trial period
                }
                finally
                {
                    // Each call, including each recursive one, disposes its own nag form on every
                    // return path.
                    if (nagForm != null)
                    {
                        nagForm.Dispose();
                    }
                }
            }
        }
    }
}

/*
 * Starts the client and runs its single-threaded loop. Settings and game data load first, then the
 * window and renderer are created. Each pass pumps window messages, stamps the shared clock,
 * processes the connection and renders a frame, then sleeps about 15 ms. Exceptions from
 * connection processing or rendering go to CEnvir.SaveError and the loop carries on. When the
 * window is disposed the loop ends and Config is saved.
 */
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Library;
using Shared.Rendering;

namespace Client
{
    internal static class Program
    {
        /// <summary>
        /// WinForms needs the main thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            CEnvir.LoadSettings();
            Globals.LoadData(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "GameData.txt"));
            CEnvir.Target = new TargetForm();
            // The renderer is tied to the target form, so it can only start once the form exists.
            RenderingPipelineManager.Initialize(CEnvir.Target);
            CEnvir.Loaded = true;

            CEnvir.Target.Show();
            while (!CEnvir.Target.IsDisposed)
            {
                Application.DoEvents();
                // DoEvents can close the window; stopping here keeps the connection and render
                // steps away from a disposed form.
                if (CEnvir.Target.IsDisposed) break;
                // Set once per pass, so all code in the pass, such as animation timing, sees the
                // same time.
                CEnvir.Now = DateTime.Now;
                ProcessConnection();
                RenderFrame();
                // Sleeping caps the loop at roughly 66 passes a second at most; the work in each
                // pass lowers that further.
                Thread.Sleep(15);
            }

            ConfigReader.Save(typeof(Config));
        }

        private static void ProcessConnection()
        {
            try
            {
                CEnvir.ProcessConnection();
            }
            catch (Exception ex)
            {
                CEnvir.SaveError(ex.ToString());
            }
        }

        private static void RenderFrame()
        {
            try
            {
                DXControl.ProcessScene();
                // The scene and the connection message are both drawn between BeginFrame and
                // EndFrame, so they land in the same frame.
                RenderingPipelineManager.BeginFrame();
                DXControl.DrawScene();
                // The connection message is shown only while no scene is active.
                if (DXControl.ActiveScene == null) DrawConnectionMessage();
                RenderingPipelineManager.EndFrame();
            }
            catch (Exception ex)
            {
                CEnvir.SaveError(ex.ToString());
            }
        }

        private static DXLabel ConnectionLabel;

        /// <summary>Before the game starts, the connection's state shows in the middle of the window too.</summary>
        private static void DrawConnectionMessage()
        {
            if (string.IsNullOrEmpty(CEnvir.ConnectionMessage)) return;
            // Created on first use and reused on later frames.
            ConnectionLabel ??= new DXLabel { ForeColour = Color.White, IsControl = false };
            ConnectionLabel.Text = CEnvir.ConnectionMessage;
            // Centred across the window and placed at half its height. For example, a width of
            // 1024 and a label 200 wide give x = 412.
            ConnectionLabel.Location = new Point((Config.GameSize.Width - ConnectionLabel.Size.Width) / 2, Config.GameSize.Height / 2);
            ConnectionLabel.Draw();
        }
    }
}

/*
 * Starts the application by creating a Felica object and taking a mutex named after the product,
 * so only the first running copy opens the main form. The Felica object is passed to the form and
 * stays alive for the whole run. Any exception is shown in a message box.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using FelicaLib;

namespace RalraDor.PitoTime
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                using ( Felica felica = new Felica() )
                {
                    // 二重起動防止
                    using ( Mutex mutex = new Mutex( false, Application.ProductName ) )
                    {
                        // A zero timeout returns at once; false means another process holds the
                        // mutex, so Main returns without showing anything.
                        if ( mutex.WaitOne( 0, false ) )
                        {
                            Application.EnableVisualStyles();
                            Application.SetCompatibleTextRenderingDefault( false );
                            using ( Form mainForm = new mainForm( felica ) )
                            {
                                Application.Run( mainForm );
                            }
                        }
                        GC.KeepAlive( mutex );
                    }
                }
            }
            catch ( Exception e )
            {
                MessageBox.Show( e.Message );
            }
        }
    }
}

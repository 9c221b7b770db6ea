using System;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;


namespace ContactMp3
{
    public partial class InfoForm : Form
    {
        private ResourceManager Res;

        /// <summary>
        /// Takes the language from the settings key, as MainForm's InitializeProperty does: Lang 0
        /// is English and any other value Russian.
        /// </summary>
        public InfoForm()
        {
            RegistryKey rk = Registry.LocalMachine;
            rk = rk.OpenSubKey(@"Software\Apps\BELVARA ContactMP3");
            Res = ((int)rk.GetValue("Lang", 0) == 0) ? LngEng.ResourceManager : LngRus.ResourceManager;
            rk.Close();

            InitializeComponent();
        }

        private void menuOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

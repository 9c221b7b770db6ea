/*
 * Lets the user give Pocket Outlook contacts an MP3 ring tone, either one contact at a time or
 * every contact in a category, and preview the file through the native FMOD library. Startup reads
 * the install folder, the Email3 option and the language from the registry, builds the localized
 * controls, then copies all contacts into ContactTable and their category names into
 * CategoryTable, which the list box shows in turn. A chosen file is written to the table row and
 * to the Contact, and in Email3 mode also into Email3Address, which Save and Load then sync with
 * RingTone. Otherwise Save and Load use a '%'-separated text file in the install folder. The
 * Email3 flag and the language go back to the registry when the form closes or Exit is chosen.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using System.IO;
using Microsoft.Win32;
using System.Resources;
using System.Runtime.InteropServices;

namespace ContactMp3
{
    /// <summary>
    /// Keeps all of its state in fields: the two tables, the Outlook session, the mode flags and
    /// the FMOD playback handles. In contact mode the list box index, the ContactTable row index
    /// and the Contacts.Items index are treated as the same number.
    /// </summary>
    public class MainForm : Form
    {
        #region Variables and constructor

        public String SelectedDir;
        /// <summary>
        /// Chosen in InitializeProperty from the stored language and read for every caption and
        /// message, and for the name that stands for contacts with no category; it must be set
        /// before InitializeComponent runs.
        /// </summary>
        public ResourceManager Res;
        /// <summary>
        /// Source of all contacts; items are addressed by index, the same index that ContactTable
        /// stores as ContactID.
        /// </summary>
        OutlookSession outlookSession;
        /// <summary>
        /// One row per contact, in the order Contacts.Items enumerates them: ContactID, Name
        /// (FileAs), RingTone and Category at column positions 0 to 3, which other methods use by
        /// number.
        /// </summary>
        private DataTable ContactTable;
        /// <summary>
        /// One row per distinct category name, including the localized no-category entry; shown in
        /// the list while CategoryMode is on.
        /// </summary>
        private DataTable CategoryTable;
        /// <summary>
        /// Scratch references reused by the event handlers; they hold whichever contact or row was
        /// touched last.
        /// </summary>
        private Contact ContactItem;
        private DataRow ContactRow;
        /// <summary>
        /// Full path of the cnt.pz text file used by Save and Load when the Email3 option is off;
        /// built from InstallDir in InitializeProperty.
        /// </summary>
        String SavePath;
        Form2 F2;
        /// <summary>
        /// True while the list shows CategoryTable, which makes the selection and Browse handlers
        /// treat the selected index as a category row rather than a contact.
        /// </summary>
        bool CategoryMode = false;
        /// <summary>
        /// When true, each ring tone is mirrored into the contact's Email3Address, and Save and
        /// Load sync those two fields instead of using the file.
        /// </summary>
        bool UsingEmail3 = false;
        
        /// <summary>
        /// True between a Play click that starts a stream and the next click that stops it; it also
        /// decides whether the button shows || or &gt;.
        /// </summary>
        private bool PlayNow = false;

        /// <summary>
        /// Stored in the registry as Lang: 0 for English, 1 for Russian.
        /// </summary>
        enum Language { English, Russian }
        Language SelectedLang;
               
        public MainForm()
        {
            ContactTable = new DataTable();
            CategoryTable = new DataTable();
            outlookSession = new OutlookSession();

            // The order is required: InitializeProperty sets Res, which InitializeComponent reads
            // for every caption, and InitializeTables must fill ContactTable before the list box
            // is bound to it. The list starts in contact mode.
            InitializeProperty();
            InitializeComponent();
            InitializeTables();
            InitializeListBox(true);
        }

        #endregion

        #region Menu and events
        /// <summary>
        /// Writes the Email3 flag and the language the same way MainForm_Closing does, then ends
        /// the application.
        /// </summary>
        private void menuExit(object sender, EventArgs e)
        {
            RegistryKey rk = Registry.LocalMachine;
            // CreateSubKey opens the key if it exists and creates it otherwise.
            rk = rk.CreateSubKey(@"Software\Apps\BELVARA ContactMP3");
            if (rk != null)
            {
                rk.SetValue("UsingEmail3", (UsingEmail3) ? 1 : 0, RegistryValueKind.DWord);
                rk.SetValue("Lang", SelectedLang == Language.English ? 0 : 1, RegistryValueKind.DWord);
                rk.Close();
            }
            Application.Exit();
        }

        /// <summary>
        /// In contact mode shows the selected contact's ring tone; in category mode clears the box,
        /// since a category has no single ring tone of its own.
        /// </summary>
        private void Contactlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CategoryMode == false)
            {
                textMP3.DataBindings.Clear();
                if (Contactlist.SelectedIndex != -1)
                {
                    // Relies on the list being bound to ContactTable, so the selected index is the
                    // row index.
                    ContactRow = ContactTable.Rows[Contactlist.SelectedIndex];
                    this.textMP3.Text = (String)ContactRow["RingTone"];
                }
            }
            else
            {
                textMP3.DataBindings.Clear();
                this.textMP3.Text = "";
            }
        }

        /// <summary>
        /// Asks for an MP3 file, then applies it to the selected contact or to every contact in the
        /// selected category. Both ContactTable and the Outlook contact are updated, so the list
        /// and the stored contacts stay in step.
        /// </summary>
        private void Browse_Click(object sender, EventArgs e)
        {
            DataRow[] ShRow;
            DataRow dtr;
            string s = "";

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = @"c:\";
            openFileDialog.Filter = "mp3 files (*.mp3)|*.mp3|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (CategoryMode == false)
                {
                    textMP3.Text = openFileDialog.FileName;
                    // The selected index serves as both the Items index and the row index, which
                    // holds because ContactTable rows were added in Items order.
                    ContactItem = outlookSession.Contacts.Items[Contactlist.SelectedIndex];
                    ContactRow = ContactTable.Rows[Contactlist.SelectedIndex];
                    ContactRow[2] = openFileDialog.FileName;
                    ContactItem.RingTone = openFileDialog.FileName;
                    if (UsingEmail3) ContactItem.Email3Address = openFileDialog.FileName;
                    ContactItem.Update();
                }
                else
                {
                    ContactRow = CategoryTable.Rows[Contactlist.SelectedIndex];
                    // Builds a DataTable filter on the Category column. Single quotes in the name
                    // are doubled so the expression stays valid, e.g. Bob's becomes 'Bob''s'.
                    s = "Category = '" + ContactRow[1].ToString().Replace("'", "''") + "'";
                    // The LIKE clause also catches contacts whose Categories string lists this
                    // name among others, such as Work, Family for the category Family.
                    s = s + " or Category LIKE '%" + ContactRow[1].ToString().Replace("'", "''") + "%'";
                    // The localized "NoCategory" entry stands for the contacts with an empty Category.
                    if (ContactRow[1].ToString() == Res.GetString("NoCategory")) s = s + " or Category = ''";
                    // Select returns the matching rows; an empty array leaves both the contacts
                    // and the text box unchanged.
                    ShRow = ContactTable.Select(s);

                    for (int i = 0; i < ShRow.Length; i++)
                    {
                        dtr = ShRow[i];
                        dtr["RingTone"] = openFileDialog.FileName;
                        // ContactID equals the contact's position in Items, so it is used directly
                        // as the index.
                        ContactItem = outlookSession.Contacts.Items[(int)dtr["ContactID"]];
                        ContactItem.RingTone = openFileDialog.FileName;
                        if (UsingEmail3) ContactItem.Email3Address = openFileDialog.FileName;
                        ContactItem.Update();
                    }
                    if (ShRow.Length != 0) textMP3.Text = openFileDialog.FileName;
                }
            }
        }

        /// <summary>
        /// Loads the settings from the registry and chooses the resource set. If the key is
        /// missing, it asks for the program folder with Form2, writes default values (Email3 off,
        /// English) and uses English resources, or ends the process when the dialog is cancelled.
        /// </summary>
        private void InitializeProperty()
        {
            RegistryKey rk = Registry.LocalMachine;
            rk = rk.OpenSubKey(@"Software\Apps\BELVARA ContactMP3");
            
            if (rk != null)
            {
                // A missing InstallDir gives an empty string, so SavePath becomes just \cnt.pz.
                SavePath = (String)rk.GetValue("InstallDir", "");
                // A key without UsingEmail3 defaults to on, whereas a freshly recreated key stores
                // 0.
                UsingEmail3 = (int)rk.GetValue("UsingEmail3", 1) == 1;
                SelectedLang = ((int)rk.GetValue("Lang", 0) == 0) ? Language.English : Language.Russian;
                switch (SelectedLang)
                {
                    case Language.English:
                        Res = LngEng.ResourceManager;
                        break;
                    case Language.Russian:
                        Res = LngRus.ResourceManager;
                        break;
                }

                // For InstallDir \X the file is \X\cnt.pz.
                SavePath = SavePath + @"\cnt.pz";
                rk.Close();
            }
            else
            {
                MessageBox.Show("Program settings were lost, please choose programm directory", "Error");
                F2 = new Form2();
                if (F2.ShowDialog() == DialogResult.OK)
                {
                    RegistryKey regKey = Registry.LocalMachine;
                    regKey = regKey.CreateSubKey(@"Software\Apps\BELVARA ContactMP3");
                    // The folder from Form2 is prefixed with a backslash, so a choice of X is
                    // stored as \X.
                    regKey.SetValue("InstallDir", @"\" + F2.SelectedDir, RegistryValueKind.String);
                    regKey.SetValue("InstlDir", @"\" + F2.SelectedDir, RegistryValueKind.String);
                    regKey.SetValue("Instl", 1, RegistryValueKind.DWord);
                    regKey.SetValue("UsingEmail3", 0, RegistryValueKind.DWord);
                    regKey.SetValue("Lang", 0, RegistryValueKind.DWord);
                    regKey.Close();
                    Res = LngEng.ResourceManager;
                    SavePath = @"\" + F2.SelectedDir + @"\cnt.pz";
                }
                else
                {
                    // Exit ends the process here, before any control or table has been created.
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// Defines the columns of both tables and fills them from Outlook; the category table is
        /// filled as a side effect of reading each contact.
        /// </summary>
        private void InitializeTables()
        {

            // Таблица контактов
            // Объявить столбцы и добавить таблицу контактов

            DataColumn colID;
            colID = new DataColumn();
            colID.DataType = System.Type.GetType("System.Int32");
            colID.ColumnName = "ContactID";
            colID.ReadOnly = true;
            colID.AllowDBNull = false;
            colID.Unique = true;
            // Seed 0 and step 1 make ContactID match the contact's position in Contacts.Items: the
            // first contact gets 0, the second 1, and so on. Browse_Click and LoadMenu_Click
            // depend on this.
            colID.AutoIncrement = true;
            colID.AutoIncrementSeed = 0;
            colID.AutoIncrementStep = 1;
            ContactTable.Columns.Add(colID);

            DataColumn colName = new DataColumn();
            colName.DataType = Type.GetType("System.String");
            colName.ColumnName = "Name";
            ContactTable.Columns.Add(colName);

            DataColumn colRingTone = new DataColumn();
            colRingTone.DataType = Type.GetType("System.String");
            colRingTone.ColumnName = "RingTone";
            ContactTable.Columns.Add(colRingTone);
       
            DataColumn colCategory = new DataColumn();
            colCategory.DataType = Type.GetType("System.String");
            colCategory.ColumnName = "Category";
            ContactTable.Columns.Add(colCategory);

            // Создать таблицу DataRow
            DataRow dr;

            String Category;

            // ContactID is the primary key, so each row is unique by that value.
            DataColumn[] PK1 = new DataColumn[1];
            PK1[0] = ContactTable.Columns["ContactID"];
            ContactTable.PrimaryKey = PK1;

            // Таблица категорий
            // Объявить столбцы и добавить таблицу категорий

            colID = new DataColumn();
            colID.DataType = System.Type.GetType("System.Int32");
            colID.ColumnName = "CategoryID";
            colID.ReadOnly = true;
            colID.AllowDBNull = false;
            colID.Unique = true;
            colID.AutoIncrement = true;
            colID.AutoIncrementSeed = 0;
            colID.AutoIncrementStep = 1;
            // CategoryID is numbered the same way, so it equals the row's position in
            // CategoryTable.
            CategoryTable.Columns.Add(colID);

            colName = new DataColumn();
            colName.DataType = Type.GetType("System.String");
            colName.ColumnName = "Name";
            CategoryTable.Columns.Add(colName);

            PK1 = new DataColumn[1];
            PK1[0] = ContactTable.Columns["CategoryID"];
            ContactTable.PrimaryKey = PK1;

            // Чтение данных из контактов

            foreach (Contact items in outlookSession.Contacts.Items)
            {
                // Создать строку данных таблицы
                dr = ContactTable.NewRow();
                // Присвоить значение в колонках
                dr[1] = items.FileAs;
                // Name holds FileAs, the value LoadMenu_Click later matches lines on.
                dr[2] = items.RingTone;
                Category = items.Categories;
                // Adds any category names from this contact that CategoryTable lacks; an empty
                // Categories value adds the localized no-category entry.
                InitializeCategoryTable(Category);
                // The raw Categories string is kept as it is, so a contact in several categories
                // keeps a comma-separated list for the LIKE filter in Browse_Click.
                dr[3] = Category;
                // Добавить строку в таблицу
                ContactTable.Rows.Add(dr);
            }
             
            return;
        }

        /// <summary>
        /// Switches to category mode and rebinds the list; the label and the menu check marks are
        /// updated to match.
        /// </summary>
        private void ShowCategoryList()
        {
            CategoryMode = true;
            this.NameLabel.Text = Res.GetString("NameLabelCateg");
            menuContacts.Checked = false;
            menuCategory.Checked = true;
            InitializeListBox(false);
        }

        /// <summary>
        /// Returns to contact mode, restoring the label, the check marks and the ContactTable
        /// binding.
        /// </summary>
        private void ShowContactList()
        {
            CategoryMode = false;
            this.NameLabel.Text = Res.GetString("NameLabelCont");
            menuContacts.Checked = true;
            menuCategory.Checked = false;
            InitializeListBox(true);
        }

        /// <summary>
        /// Splits a contact's Categories string on ', ' and adds each name not yet in
        /// CategoryTable. For Work, Family the first pass takes Work and leaves Family; the second
        /// pass finds no comma, takes Family and ends the loop.
        /// </summary>
        private void InitializeCategoryTable(String CategoryName)
        {
            DataRow dr;
            DataRow[] CatRow;
            String cn = "";
            String s = "";
            bool IsNew = false;
            int IndexIt;

            do
            {
                IndexIt = CategoryName.IndexOf(',');
                if (IndexIt != -1)
                {
                    cn = CategoryName.Substring(0, IndexIt);
                    // Skips two characters past the comma, so the separator is taken to be a comma
                    // followed by one space.
                    CategoryName = CategoryName.Substring(IndexIt + 2, CategoryName.Length - IndexIt - 2);

                }
                else
                {
                    cn = CategoryName;
                }

                // An empty name, whether the whole string or a piece, is replaced by the localized
                // no-category name so it matches the entry Browse_Click looks for.
                if (cn == "")
                    cn = Res.GetString("NoCategory");

                if (CategoryTable.Rows.Count != 0)
                {
                    // Quotes are doubled so the name is a valid filter literal.
                    s = "Name = '" + cn.Replace("'", "''") + "'";
                    CatRow = CategoryTable.Select(s);
                    // IsNew is set when no row with this name exists yet, and it is reset after
                    // the insert so the next name is checked afresh.
                    if (CatRow.Length == 0) IsNew = true;
                }

                // The first name goes into an empty table without a lookup.
                if (CategoryTable.Rows.Count == 0 || IsNew)
                {
                    dr = CategoryTable.NewRow();
                    dr[1] = cn;
                    CategoryTable.Rows.Add(dr);
                    IsNew = false;
                }
            } while (IndexIt!=-1);
        }

        private void menuCategory_Click(object sender, EventArgs e)
        {
            ShowCategoryList();
        }

        private void menuContacts_Click(object sender, EventArgs e)
        {
            ShowContactList();
        }
       
        /// <summary>
        /// With the Email3 option on, copies each contact's nonempty RingTone into Email3Address
        /// where the two differ. Otherwise it writes one Name%RingTone%Category line per
        /// ContactTable row to SavePath.
        /// </summary>
        private void SaveMenu_Click(object sender, EventArgs e)
        {
            if (UsingEmail3)
            {
                Contact tempContact;
                for (int num = 0; num < outlookSession.Contacts.Items.Count; num++)
                {
                    tempContact = outlookSession.Contacts.Items[num];
                    if ((tempContact.RingTone.ToString() != "") && !tempContact.Email3Address.ToString().Equals(tempContact.RingTone.ToString()))
                    {
                        tempContact.Email3Address = tempContact.RingTone;
                        tempContact.Update();
                    }
                }
                MessageBox.Show(Res.GetString("SaveSuccesed"), Res.GetString("Saving"));
            }
            else
            {
                // FileMode.Create truncates any earlier file, so only the current rows remain.
                FileStream SaveCnt = new FileStream(SavePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                StreamWriter SaveFile = new StreamWriter(SaveCnt);
                String TextLine;
                foreach (DataRow dr in ContactTable.Rows)
                {
                    // A row for Ann with ring tone \a.mp3 and category Work is written as
                    // Ann%\a.mp3%Work.
                    TextLine = dr[1] + "%" + dr[2] + "%" + dr[3];
                    SaveFile.WriteLine(TextLine);
                }

                SaveFile.Flush();
                SaveFile.Close();
                MessageBox.Show(Res.GetString("SaveSuccesed"), Res.GetString("Saving"));
            }
        }

        /// <summary>
        /// Reverses SaveMenu_Click. In Email3 mode it copies each nonempty Email3Address back into
        /// RingTone where the two differ; otherwise it reads SavePath and applies each line's ring
        /// tone to every contact with the same name. The count t of changed contacts goes into the
        /// closing message, or NoLoad when it is zero.
        /// </summary>
        private void LoadMenu_Click(object sender, EventArgs e)
        {
            FileStream LoadCnt = null;
            StreamReader LoadFile = null;
            String s, n, r;
            String fs = "";
            DataRow[] ShRow;
            DataRow dtr;
            Contact tempContact;
            int t=0,i=0,p,k;

            if (UsingEmail3)
            {
                for (int num = 0; num < outlookSession.Contacts.Items.Count; num++)
                {
                    tempContact = outlookSession.Contacts.Items[num];
                    if ((tempContact.Email3Address.ToString() != "") && !tempContact.Email3Address.ToString().Equals(tempContact.RingTone.ToString()))
                    {
                        tempContact.RingTone = tempContact.Email3Address;
                        tempContact.Update();
                        t=t+1;
                    }
                }
                MessageBox.Show(((t!=0)?(Res.GetString("Load") + " " + t + " " + Res.GetString("Items")):Res.GetString("NoLoad")), Res.GetString("Loading"));
            }
            else
            {
                // A failure to open is reported and leaves LoadFile null, which skips the rest.
                try
                {
                    LoadCnt = new FileStream(SavePath, FileMode.Open, FileAccess.Read);
                    LoadFile = new StreamReader(LoadCnt);
                }
                catch
                {
                    MessageBox.Show(Res.GetString("ErrorLoadFile"), Res.GetString("Error"));
                }

                if (LoadFile != null)
                {
                    while (!LoadFile.EndOfStream)
                    {
                        s = LoadFile.ReadLine();

                        // p and k are the positions of the first and second '%'. For
                        // Ann%\a.mp3%Work, p is 3 and k is 10, so n is Ann and r is \a.mp3; the
                        // category field is not used.
                        p = s.IndexOf('%');
                        k = s.IndexOf('%', p + 1);

                        n = s.Substring(0, p);
                        r = s.Substring(p + 1, k - p - 1);

                        // Lines with an empty ring tone are skipped, so Load never clears a ring
                        // tone.
                        if (r != "")
                        {
                            fs = "Name = '" + n.Replace("'", "''") + "'";
                            // Matching is by Name, so every contact sharing that name gets the
                            // ring tone.
                            ShRow = ContactTable.Select(fs);

                            for (i = 0; i < ShRow.Length; i++)
                            {
                                dtr = ShRow[i];
                                // Only rows whose ring tone differs are written and counted.
                                if (!dtr["RingTone"].ToString().Equals(r))
                                {
                                    dtr["RingTone"] = r;
                                    ContactItem = outlookSession.Contacts.Items[(int)dtr["ContactID"]];
                                    ContactItem.RingTone = r;
                                    if (UsingEmail3) ContactItem.Email3Address = r;
                                    ContactItem.Update();
                                    t = t + 1;
                                }
                            }
                        }
                    }
                    LoadFile.Close();
                    MessageBox.Show(((t != 0) ? (Res.GetString("Load") + " " + t + " " + Res.GetString("Items")) : Res.GetString("NoLoad")), Res.GetString("Loading"));
                }
            }
        }

        

        /// <summary>
        /// Flips the Email3 option and its check mark; the value is stored only when the form
        /// closes or Exit is chosen.
        /// </summary>
        private void menuUsingEmail_Click(object sender, EventArgs e)
        {
            if (UsingEmail3)
            {
                UsingEmail3 = false;
                menuUsingEmail.Checked = false;
            }
            else
            {
                UsingEmail3 = true;
                menuUsingEmail.Checked = true;
            }
        }

        /// <summary>
        /// The designer leaves this item checked, so the mark is reset from the flag each time the
        /// menu opens.
        /// </summary>
        private void PropertyMenu_Popup(object sender, EventArgs e)
        {
            if (UsingEmail3) menuUsingEmail.Checked = true;
            else menuUsingEmail.Checked = false;
        }

        /// <summary>
        /// Stores the Email3 flag and the language; InitializeProperty reads both at the next
        /// start.
        /// </summary>
        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            RegistryKey rk = Registry.LocalMachine;
            rk = rk.CreateSubKey(@"Software\Apps\BELVARA ContactMP3");
            if (rk != null)
            {
                rk.SetValue("UsingEmail3", (UsingEmail3) ? 1 : 0, RegistryValueKind.DWord);
                rk.SetValue("Lang", SelectedLang == Language.English ? 0 : 1, RegistryValueKind.DWord);
                rk.Close();
            }
        }

        private void AboutMenu_Click(object sender, EventArgs e)
        {
            InfoForm InfoDlg  = new InfoForm();
		    InfoDlg.ShowDialog();
        }

        #endregion

        #region Play

        /// <summary>
        /// Native FMOD entry points used by Play_Click: Init comes before Open and Play, and Stop
        /// and Close end playback. The stream is addressed by the IntPtr that Open returns.
        /// </summary>
        [DllImport("fmodce.dll", EntryPoint = "FSOUND_Init", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool fmod_Init(int mixrate, int maxsoftwarechannels, int flags);
        [DllImport("fmodce.dll", EntryPoint = "FSOUND_Stream_Play", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int fmod_Play(int channel, IntPtr fstream);
        [DllImport("fmodce.dll", EntryPoint = "FSOUND_Stream_Open", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr fmod_Open(IntPtr data, int mode, int offset, int length);
        [DllImport("fmodce.dll", EntryPoint = "FSOUND_Stream_Stop", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool fmod_Stop(IntPtr fstream);
        [DllImport("fmodce.dll", EntryPoint = "FSOUND_Close", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern void fmod_Close();

        /// <summary>
        /// Stream returned by fmod_Open; kept so the next Play click can stop it.
        /// </summary>
        private IntPtr soundHandle = IntPtr.Zero;
        /// <summary>
        /// Pins the file-name bytes from fmod_getFileName until the stream is opened, so the native
        /// side reads from a fixed address.
        /// </summary>
        private GCHandle pin_ptr;
        
        /// <summary>
        /// Flips the stored language and closes the form once the user agrees. MainForm_Closing
        /// then writes the new Lang, and because Res and the captions are set only at startup, the
        /// change shows on the next launch.
        /// </summary>
        private void menuSetLanguage_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(Res.GetString("BeforeRestart"), Res.GetString("ApplySet"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            if (result == DialogResult.Yes)
            {
                SelectedLang = (SelectedLang == Language.English) ? Language.Russian : Language.English;
                Close();
            }
        }

        /// <summary>
        /// Toggles playback of the file named in the text box. The first click initializes FMOD,
        /// opens and plays a stream and shows ||; the next stops the stream, shuts FMOD down and
        /// restores &gt;. With an empty text box and nothing playing it does nothing.
        /// </summary>
        private void Play_Click(object sender, EventArgs e)
        {
            IntPtr fileName;
            if (textMP3.Text != "" && !PlayNow )
            {
                // 44100 is the mix rate and 16 the software channel count, as the import's
                // parameter names show.
                fmod_Init(44100, 16, 0);
                fileName = fmod_getFileName(textMP3.Text);
                soundHandle = fmod_Open(fileName, 274, 0, 0);
                // The pinned name buffer is released once Open has returned.
                if (pin_ptr.IsAllocated)
                    pin_ptr.Free();
                fmod_Play(0, soundHandle);
                Play.Text = "||";
                PlayNow = true;
            }
            else if (PlayNow)
            {
                fmod_Stop(soundHandle);
                fmod_Close();
                Play.Text = ">";
                PlayNow = false;
            }
        }

        /// <summary>
        /// Passes the file name to FMOD as a NUL-terminated byte string in the system default code
        /// page. The buffer stays pinned until Play_Click has opened the stream.
        /// </summary>
        private IntPtr fmod_getFileName(String filename)
        {
            IntPtr ret;
            byte[] pUnmanagedString = System.Text.Encoding.Default.GetBytes(filename + '\0');
            pin_ptr = GCHandle.Alloc(pUnmanagedString, GCHandleType.Pinned);
            // On a runtime with major version 1 the address passed on is four bytes past the start
            // of the pinned array; on later runtimes it is the start itself. The arithmetic goes
            // through ToInt32, so it works with 32-bit addresses.
            if (System.Environment.Version.Major == 1)
            {
                ret = new IntPtr(pin_ptr.AddrOfPinnedObject().ToInt32() + 4);
            }
            else
            {
                ret = pin_ptr.AddrOfPinnedObject();
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// Disposes the designer components, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Controls and menu items created by InitializeComponent.
        /// </summary>
        private MainMenu mainMenu1;
        private MenuItem menuFile;
        private ListBox Contactlist;
        private TextBox textMP3;
        private Button Browse;
        private MenuItem MenuSelect;
        private MenuItem menuContacts;
        private MenuItem menuCategory;
        private MenuItem Exitmenu;
        private MenuItem SaveMenu;
        private MenuItem LoadMenu;
        private MenuItem PropertyMenu;
        private MenuItem AboutMenu;
        private Label NameLabel;
        private Label label1;
        private MenuItem menuUsingEmail;
        private MenuItem setLanguage;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private Button Play;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the menus and controls and wires their handlers. Every caption except the Play
        /// button and the separators comes from Res, so Res must be set first.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuFile = new System.Windows.Forms.MenuItem();
            this.SaveMenu = new System.Windows.Forms.MenuItem();
            this.LoadMenu = new System.Windows.Forms.MenuItem();
            this.PropertyMenu = new System.Windows.Forms.MenuItem();
            this.menuUsingEmail = new System.Windows.Forms.MenuItem();
            this.AboutMenu = new System.Windows.Forms.MenuItem();
            this.Exitmenu = new System.Windows.Forms.MenuItem();
            this.MenuSelect = new System.Windows.Forms.MenuItem();
            this.menuContacts = new System.Windows.Forms.MenuItem();
            this.menuCategory = new System.Windows.Forms.MenuItem();
            this.Contactlist = new System.Windows.Forms.ListBox();
            this.textMP3 = new System.Windows.Forms.TextBox();
            this.Browse = new System.Windows.Forms.Button();
            this.NameLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.setLanguage = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.Play = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuFile);
            this.mainMenu1.MenuItems.Add(this.MenuSelect);
            // 
            // menuFile
            // 
            this.menuFile.MenuItems.Add(this.SaveMenu);
            this.menuFile.MenuItems.Add(this.LoadMenu);
            this.menuFile.MenuItems.Add(this.menuItem1);
            this.menuFile.MenuItems.Add(this.PropertyMenu);
            this.menuFile.MenuItems.Add(this.menuItem2);
            this.menuFile.MenuItems.Add(this.AboutMenu);
            this.menuFile.MenuItems.Add(this.Exitmenu);
            this.menuFile.Text = Res.GetString("MenuFile");
            // 
            // SaveMenu
            // 
            this.SaveMenu.Text = Res.GetString("MenuSave");
            this.SaveMenu.Click += new System.EventHandler(this.SaveMenu_Click);
            // 
            // LoadMenu
            // 
            this.LoadMenu.Text = Res.GetString("MenuLoad");
            this.LoadMenu.Click += new System.EventHandler(this.LoadMenu_Click);
            // 
            // PropertyMenu
            // 
            this.PropertyMenu.MenuItems.Add(this.menuUsingEmail);
            this.PropertyMenu.MenuItems.Add(this.menuItem3);
            this.PropertyMenu.MenuItems.Add(this.setLanguage);
            this.PropertyMenu.Text = Res.GetString("MenuProperty");
            this.PropertyMenu.Popup += new System.EventHandler(this.PropertyMenu_Popup);
            // 
            // menuUsingEmail
            // 
            this.menuUsingEmail.Checked = true;
            this.menuUsingEmail.Text = Res.GetString("MenuUsingEmail");
            this.menuUsingEmail.Click += new System.EventHandler(this.menuUsingEmail_Click);
            // 
            // setLanguage
            // 
            this.setLanguage.Text = Res.GetString("LangSet");
            this.setLanguage.Click += new System.EventHandler(this.menuSetLanguage_Click);
            // 
            // AboutMenu
            // 
            this.AboutMenu.Text = Res.GetString("MenuAbout");
            this.AboutMenu.Click += new System.EventHandler(this.AboutMenu_Click);
            // 
            // Exitmenu
            // 
            this.Exitmenu.Text = Res.GetString("MenuExit");
            this.Exitmenu.Click += new System.EventHandler(this.menuExit);
            // 
            // MenuSelect
            // 
            this.MenuSelect.MenuItems.Add(this.menuContacts);
            this.MenuSelect.MenuItems.Add(this.menuCategory);
            this.MenuSelect.Text = Res.GetString("MenuType");
            // 
            // menuContacts
            // 
            this.menuContacts.Checked = true;
            this.menuContacts.Text = Res.GetString("MenuContact");
            this.menuContacts.Click += new System.EventHandler(this.menuContacts_Click);
            // 
            // menuCategory
            // 
            this.menuCategory.Text = Res.GetString("MenuCategory");
            this.menuCategory.Click += new System.EventHandler(this.menuCategory_Click);
            // 
            // Contactlist
            // 
            this.Contactlist.Location = new System.Drawing.Point(15, 29);
            this.Contactlist.Name = "Contactlist";
            this.Contactlist.Size = new System.Drawing.Size(207, 184);
            this.Contactlist.TabIndex = 0;
            this.Contactlist.SelectedIndexChanged += new System.EventHandler(this.Contactlist_SelectedIndexChanged);
            // 
            // textMP3
            // 
            this.textMP3.Location = new System.Drawing.Point(15, 238);
            this.textMP3.Name = "textMP3";
            this.textMP3.ReadOnly = true;
            this.textMP3.Size = new System.Drawing.Size(122, 21);
            this.textMP3.TabIndex = 1;
            // 
            // Browse
            // 
            this.Browse.Location = new System.Drawing.Point(168, 238);
            this.Browse.Name = "Browse";
            this.Browse.Size = new System.Drawing.Size(54, 19);
            this.Browse.TabIndex = 2;
            this.Browse.Text = Res.GetString("BTBrowse");
            this.Browse.Click += new System.EventHandler(this.Browse_Click);

            // 
            // Play
            // 
            this.Play.Location = new System.Drawing.Point(143, 238);
            this.Play.Name = "Play";
            this.Play.Text = ">";
            this.Play.Size = new System.Drawing.Size(20, 20);
            this.Play.Click += new System.EventHandler(this.Play_Click);
            
            // 
            // NameLabel
            // 
            this.NameLabel.Location = new System.Drawing.Point(15, 8);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(134, 18);
            this.NameLabel.Text = Res.GetString("NameLabelCont");
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 216);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 17);
            this.label1.Text = Res.GetString("LBMelody");
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.Browse);
            this.Controls.Add(this.Play);
            this.Controls.Add(this.textMP3);
            this.Controls.Add(this.Contactlist);
            this.Menu = this.mainMenu1;
            this.Name = "MainForm";
            this.Text = "ContactMP3";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.ResumeLayout(false);

        }
        #endregion

        #region Others 

        /// <summary>
        /// Binds the list to ContactTable when LBType is true and to CategoryTable otherwise,
        /// showing Name. With the list bound straight to a table, a selected index is that table's
        /// row index.
        /// </summary>
        private void InitializeListBox(bool LBType)
        {
            if (LBType)
            {
                Contactlist.DataSource = null;
                Contactlist.DataSource = ContactTable;
                Contactlist.DisplayMember = "Name";
                Contactlist.ValueMember = "ContactID";
            }
            else
            {
                Contactlist.DataSource = null;
                Contactlist.DataSource = CategoryTable;
                Contactlist.DisplayMember = "Name";
                Contactlist.ValueMember = "CategoryID";
            }
        }

        #endregion
    }
}

using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ContactMp3.Tests
{
    public class JobTests : Harness
    {
        /// <summary>
        /// Start seeds these contacts, and this is the order the list must show them in, by FileAs.
        /// </summary>
        private static readonly string[] Names = { "Ann", "Bob", "Carl", "Dina" };

        [Fact]
        public void StartListsTheContactsByFileAsAndShowsTheFirstTune()
        {
            MainForm form = Start();
            Assert.Equal(Names, Items(form));
            Assert.Equal("/a.mp3", Field<TextBox>(form, "textMP3").Text);
        }

        [Fact]
        public void FirstStartTakesOnlyTheProgramFolderAndSaveWritesTheBackupThere()
        {
            // Starting from the root folder means the program files are not beside the working
            // directory, so the constructor has to ask for a folder.
            Directory.SetCurrentDirectory("/");
            MainForm form = null;
            // The first folder picked is the parent of the program folder, so it must be refused
            // before the right one is taken. shown[2] is the message that answers that wrong pick.
            List<string> shown = Answer(() => form = new MainForm(),
                Press("OK"), Folder(Path.GetDirectoryName(Dir)), Press("OK"), Folder(Dir));
            Assert.Equal("No program files found in selected directory, please choose correct directory", shown[2]);
            // The stored path uses backslashes even though the test folder was given with slashes.
            Assert.Equal(Dir.Replace('/', '\\'), Setting("InstallDir"));
            Show(form);
            Answer(() => Click(form, "SaveMenu_Click"), Press("OK"));
            Assert.Equal(4, File.ReadAllLines(Backup).Length);
        }

        [Fact]
        public void SelectingAContactShowsItsTune()
        {
            MainForm form = Start();
            Field<ListBox>(form, "Contactlist").SelectedIndex = 1;
            Assert.Equal("/b.mp3", Field<TextBox>(form, "textMP3").Text);
        }

        [Fact]
        public void TypeListsEachCategoryOnceAndThenTheContactsAgain()
        {
            MainForm form = Start();
            Click(form, "menuCategory_Click");
            Assert.Equal(new[] { "Work", "Family", "No category" }, Items(form));
            Assert.Equal("Categories:", Field<Label>(form, "NameLabel").Text);
            Click(form, "menuContacts_Click");
            Assert.Equal(Names, Items(form));
        }

        [Fact]
        public void BrowseGivesTheContactTheTuneAndInEmailModeItsThirdAddressToo()
        {
            MainForm form = Start();
            ListBox list = Field<ListBox>(form, "Contactlist");
            list.SelectedIndex = 2;
            Answer(() => Click(form, "Browse_Click"), Choose(Tune));
            // Contact fields are name, category, tune and third e-mail. In file mode the third
            // e-mail stays empty.
            Assert.Equal(new[] { "Carl", "", Tune, "" }, Contact(2));
            Click(form, "menuUsingEmail_Click");
            list.SelectedIndex = 3;
            Answer(() => Click(form, "Browse_Click"), Choose(Tune));
            Assert.Equal(new[] { "Dina", "Family", Tune, Tune }, Contact(3));
        }

        [Fact]
        public void BrowseOnACategoryGivesEachOfItsContactsTheTune()
        {
            MainForm form = Start();
            Click(form, "menuCategory_Click");
            Field<ListBox>(form, "Contactlist").SelectedIndex = 1;
            Answer(() => Click(form, "Browse_Click"), Choose(Tune));
            // Category 1 is "Family", so Bob ("Work, Family") and Dina get the tune, Ann keeps
            // hers and Carl stays empty.
            Assert.Equal(new[] { "/a.mp3", Tune, "", Tune }, Names.Select((name, i) => Contact(i)[2]));
            Assert.Equal(Tune, Field<TextBox>(form, "textMP3").Text);
            // Category 2 is "No category", which reaches Carl.
            Field<ListBox>(form, "Contactlist").SelectedIndex = 2;
            Answer(() => Click(form, "Browse_Click"), Choose(Tune));
            Assert.Equal(Tune, Contact(2)[2]);
        }

        [Fact]
        public void PlayStartsTheTuneAndASecondClickStopsIt()
        {
            // Only Ann has a tune here, so the second click on Carl must leave the button at ">".
            File.WriteAllLines(Store, new[] { "Ann\t\t" + Tune + "\t", "Carl\t\t\t" });
            MainForm form = Start();
            Button play = Field<Button>(form, "Play");
            play.PerformClick();
            Assert.Equal("||", play.Text);
            play.PerformClick();
            Assert.Equal(">", play.Text);
            Field<ListBox>(form, "Contactlist").SelectedIndex = 1;
            play.PerformClick();
            Assert.Equal(">", play.Text);
        }

        [Fact]
        public void SaveAndLoadInFileModeKeepTheTunesInTheBackup()
        {
            MainForm form = Start();
            Assert.Equal(new[] { "Ringtones saved" }, Answer(() => Click(form, "SaveMenu_Click"), Press("OK")));
            // Each backup line is name%tune%categories. A contact with neither is still written
            // out.
            Assert.Equal(new[] { "Ann%/a.mp3%Work", "Bob%/b.mp3%Work, Family", "Carl%%", "Dina%%Family" }, File.ReadAllLines(Backup));
            // Only Ann's tune now differs from the backup, so a load must count just that one.
            File.WriteAllText(Store, File.ReadAllText(Store).Replace("/a.mp3", "/c.mp3"));
            form = Show(new MainForm());
            Assert.Equal(new[] { "Loaded 1 items" }, Answer(() => Click(form, "LoadMenu_Click"), Press("OK")));
            Assert.Equal("/a.mp3", Contact(0)[2]);
            // A second load finds every tune already matching.
            Assert.Equal(new[] { "Nothing to load" }, Answer(() => Click(form, "LoadMenu_Click"), Press("OK")));
            File.Delete(Backup);
            Assert.Equal(new[] { "The backup file could not be opened" }, Answer(() => Click(form, "LoadMenu_Click"), Press("OK")));
        }

        [Fact]
        public void SaveAndLoadInEmailModeKeepTheTunesInTheThirdAddress()
        {
            MainForm form = Start(usingEmail3: 1);
            Answer(() => Click(form, "SaveMenu_Click"), Press("OK"));
            Assert.Equal(new[] { "/a.mp3", "/b.mp3", "", "" }, Names.Select((name, i) => Contact(i)[3]));
            // This clears Ann's tune, which sits after her category in the store line. The load
            // must bring it back from her third e-mail.
            File.WriteAllText(Store, File.ReadAllText(Store).Replace("Work\t/a.mp3", "Work\t"));
            form = Show(new MainForm());
            Assert.Equal(new[] { "Loaded 1 items" }, Answer(() => Click(form, "LoadMenu_Click"), Press("OK")));
            Assert.Equal("/a.mp3", Contact(0)[2]);
        }

        [Fact]
        public void UseEmailFlipsTheModeAndThePopupKeepsTheMarkInStep()
        {
            MainForm form = Start();
            MenuItem useEmail = Field<MenuItem>(form, "menuUsingEmail");
            // OnPopup is protected, so reflection raises it to make the check mark follow the
            // mode.
            MethodInfo popup = typeof(MenuItem).GetMethod("OnPopup", BindingFlags.Instance | BindingFlags.NonPublic);
            popup.Invoke(Field<MenuItem>(form, "PropertyMenu"), new object[] { System.EventArgs.Empty });
            Assert.False(useEmail.Checked);
            useEmail.PerformClick();
            Assert.True(useEmail.Checked && Field<bool>(form, "UsingEmail3"));
            useEmail.PerformClick();
            Assert.False(useEmail.Checked || Field<bool>(form, "UsingEmail3"));
        }

        [Fact]
        public void LanguageSwitchClosesAndTheNextStartIsInRussian()
        {
            MainForm form = Start();
            Answer(() => Click(form, "menuSetLanguage_Click"), Press("Yes"));
            Assert.True(form.IsDisposed);
            Assert.Equal(1, Setting("Lang"));
            form = Show(new MainForm());
            Assert.Equal("Файл", Field<MenuItem>(form, "menuFile").Text);
            Assert.Equal(new[] { "ContactMP3 назначает контакту или всем контактам категории мелодию MP3.",
                "Мелодии можно сохранить в файл или в третье поле e-mail каждого контакта." }, About(form));
        }

        [Fact]
        public void AboutShowsBothTextsAndOkClosesIt()
        {
            MainForm form = Start();
            Assert.Equal(new[] { "ContactMP3 gives a contact, or every contact of a category, an MP3 ringtone.",
                "The tunes can be backed up to a file or to each contact's third e-mail field." }, About(form));
        }

        [Fact]
        public void ClosingStoresTheEmailModeAndTheLanguage()
        {
            MainForm form = Start();
            // Dropping the values that Start wrote means only Close can have stored them again.
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(Key, true))
            {
                rk.DeleteValue("UsingEmail3");
                rk.DeleteValue("Lang");
            }
            Click(form, "menuUsingEmail_Click");
            form.Close();
            Assert.Equal(1, Setting("UsingEmail3"));
            Assert.Equal(0, Setting("Lang"));
        }

        /// <summary>The label texts of the About dialog, which OK must close.</summary>
        private static string[] About(MainForm form)
        {
            string[] texts = null;
            Answer(() => Click(form, "AboutMenu_Click"), dialog =>
            {
                // The texts are read before OK closes and disposes the dialog.
                texts = All(dialog).OfType<Label>().Select(l => l.Text).ToArray();
                Press("OK")(dialog);
            });
            return texts;
        }
    }
}

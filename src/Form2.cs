/*
 * Lets the user pick a folder from a tree and returns it in SelectedDir. The tree starts with the
 * folders under the root, and a node gets its subfolders the first time it is selected or
 * expanded. The shared Node field follows the last added or selected node, and on closing its full
 * path becomes SelectedDir. An OK close is refused unless that folder holds ContactMp3.exe.
 */
using System;
using System.Windows.Forms;
using System.IO;
using ContactMp3.Properties;


namespace ContactMp3
{
    public partial class Form2 : Form
    {
        /// <summary>
        /// Filled on every close, Cancel included, so its value matters only with an OK result.
        /// </summary>
        public string SelectedDir;
        private TreeNode Node;
        private DirectoryInfo Dir;
        private DirectoryInfo[] DirList;

        public Form2()
        {
            
            InitializeComponent();
            InitializeTreeBox();
        }

    
        private void DirView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TestAndAddNewNode();                    
        }

        /// <summary>
        /// Only the top level is listed here; deeper levels are added on demand by
        /// TestAndAddNewNode.
        /// </summary>
        private void InitializeTreeBox()
        {
            Dir = new DirectoryInfo("\\");
            DirList = Dir.GetDirectories();
            foreach (DirectoryInfo item in DirList)
            {
                Node = DirView.Nodes.Add(item.Name);
            }

        }

        private void menuOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog through Form2_Closing, which can keep it open.
            DialogResult = DialogResult.OK;
        }

        private void DirView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TestAndAddNewNode();
        }

        /// <summary>
        /// Works on the selected node, not the event's node; a node is filled only while it has no
        /// children, so an empty folder is read again on each call.
        /// </summary>
        private void TestAndAddNewNode()
        {
            Node = DirView.SelectedNode;
            if (Node.Nodes.Count == 0)
            {
                Dir = new DirectoryInfo(Node.FullPath);
                // A folder that cannot be read or no longer exists shows no subfolders.
                try
                {
                    DirList = Dir.GetDirectories();
                }
                catch
                {
                    DirList = new DirectoryInfo[0];
                }
                foreach (DirectoryInfo item in DirList)
                {
                    Node.Nodes.Add(item.Name);
                }
            }
        }

        private void Form2_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SelectedDir = Node.FullPath;
            if (DialogResult == DialogResult.OK)
            {
                DirectoryInfo currentDir = new DirectoryInfo(SelectedDir);
                FileInfo[] currentFiles;
                try
                {
                    currentFiles = currentDir.GetFiles("ContactMp3.exe");
                }
                catch
                {
                    currentFiles = new FileInfo[0];
                }
                // Exactly one match is required; setting e.Cancel keeps the dialog open so another
                // folder can be chosen.
                if (currentFiles.Length != 1)
                {
                    MessageBox.Show("No program files found in selected directory, please choose correct directory", "Error");
                    e.Cancel = true;
                }
            }
        }

        private void menuCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }   
    }
}

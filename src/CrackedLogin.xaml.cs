/*
 * Checks that an offline player name is 3 to 16 characters, saves it and hands it to the main
 * window before closing; a name of any other length only raises a warning.
 */
using SolneZo.utils;
using System.IO;
using System.Windows;

namespace SolneZo
{
    public partial class CrackedLogin : Window
    {
        public CrackedLogin()
        {
            InitializeComponent();
        }

        private void Login_Click(object sender, RoutedEventArgs e)
        {
            string userName = UserNameBox.Text;
            if (userName.Length < 3 || userName.Length > 16)
            {
                MessageBox.Show("Der Name muss 3 bis 16 Zeichen lang sein.", "Modpack Launcher", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // Plain concatenation works because the root folder's FullName ends in a separator;
            // the file holds the bare name, not a JSON object.
            File.WriteAllText(Utils.GetWorkingDirectory("").FullName + "crackedAccount.json", userName);
            MainWindow.Instance.AfterCrackedLoginActions(userName);
            Close();
        }
    }
}

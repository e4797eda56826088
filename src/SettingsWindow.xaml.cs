/*
 * Shows Utils.ram on a slider and writes each slider change back, cut to a whole number.
 */
using SolneZo.utils;
using System.Windows;

namespace SolneZo
{
    public partial class SettingsWindow : Window
    {
        public SettingsWindow()
        {
            InitializeComponent();
            RamSlider.Value = Utils.ram;
            RamSlider.ValueChanged += (sender, e) => Utils.ram = (int)e.NewValue;
        }
    }
}

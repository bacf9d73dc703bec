using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PlainCodeSnGenerator_cs_demo.Tests
{
    /// <summary>
    /// Drives Form1 as Program does, against the stand-in device folder in a fresh temporary folder.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        private const string CodePattern = "^[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}$";
        private readonly string deviceDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly Form1 form;

        public Form1Tests()
        {
            Directory.CreateDirectory(deviceDir);
            File.WriteAllText(Path.Combine(deviceDir, "device.id"), "DEVICE-0001\n");
            File.WriteAllText(Path.Combine(deviceDir, "DSK1.id"), "CARD-0001\n");
            Environment.SetEnvironmentVariable("SN_DEVICE_DIR", deviceDir);
            form = new Form1();
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(deviceDir, true);
        }

        private T Field<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private string RegistrationCode(int selectedIndex)
        {
            Field<ComboBox>("comboBox1").SelectedIndex = selectedIndex;
            return Field<TextBox>("textBox2").Text;
        }

        /// <summary>
        /// Clicks "go" and returns the text of the message box it opens, which a timer closes.
        /// </summary>
        private string Go(string licence)
        {
            string shown = null;
            Field<TextBox>("textBox1").Text = licence;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    {
                        shown = (string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open);
                        open.Close();
                    }
                };
                timer.Start();
                Field<MenuItem>("menuItem1").PerformClick();
            }
            return shown;
        }

        [Fact]
        public void ShowsTheRegistrationCodeOfTheChosenDevice()
        {
            string deviceCode = Field<TextBox>("textBox2").Text;
            Assert.Matches(CodePattern, deviceCode);

            string cardCode = RegistrationCode(1);
            Assert.Matches(CodePattern, cardCode);
            Assert.NotEqual(deviceCode, cardCode);

            Assert.Equal("error DSK0:", RegistrationCode(10));

            File.Delete(Path.Combine(deviceDir, "device.id"));
            Assert.Equal("error", RegistrationCode(0));
        }

        [Fact]
        public void GoWritesTheSnFileBoundToTheChosenDevice()
        {
            string snFile = Path.Combine(deviceDir, "Program Files", "Norteza", "norteza.sn");
            string licence = "LICENCE-2026-ABCD-EFGH";

            string deviceCode = Field<TextBox>("textBox2").Text;
            Assert.Equal("yes!\r\n[midavio1.sn] file saved as \r\n\\Program Files\\Norteza\\norteza.sn", Go(licence));
            Assert.Equal(new[] { deviceCode, licence }, File.ReadAllLines(snFile));

            string cardCode = RegistrationCode(1);
            Go(licence);
            Assert.Equal(new[] { cardCode, licence }, File.ReadAllLines(snFile));

            File.Delete(snFile);
            Assert.Equal("no!", Go(""));
            Assert.False(File.Exists(snFile));
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PlainCodeSnGenerator_cs_demo
{
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        /// <summary>
        /// The native library is found by name at run time and must be deployed next to the
        /// executable. Each call fills sIC and returns true on success.
        /// </summary>
        [DllImport("PlainCodeSnGeneratorDll")]
		public static extern bool GenerateICPlainCodeByDeviceID( System.Text.StringBuilder sIC );

		/// <summary>
		/// The StringBuilder arguments are marshalled as writable buffers. The call writes the
		/// serial-number file at pSnFilePath, bound to the device, using the licence text in
		/// pSnPlainCode.
		/// </summary>
		[DllImport("PlainCodeSnGeneratorDll")]
		public static extern bool GenerateSnByDeviceID( System.Text.StringBuilder pSnFilePath,  System.Text.StringBuilder pSnPlainCode );

		/// <summary>
		/// sStorageCardName selects the card by its device name, such as "DSK1:".
		/// </summary>
		[DllImport("PlainCodeSnGeneratorDll")]
		public static extern bool GenerateICPlainCodeByStorageCardID( System.Text.StringBuilder sIC ,  System.Text.StringBuilder sStorageCardName);

		/// <summary>
		/// Same as GenerateSnByDeviceID, but the file is bound to the storage card named in
		/// sStorageCardName.
		/// </summary>
		[DllImport("PlainCodeSnGeneratorDll")]
		public static extern bool GenerateSnByStorageCardID( System.Text.StringBuilder pSnFilePath,  System.Text.StringBuilder pSnPlainCode ,System.Text.StringBuilder sStorageCardName);

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.MenuItem menuItem1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Form1()
        {
            //
            // Required for Win Form Designer support
            //
            InitializeComponent();
        }



        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Form Designer support.
        /// Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "go";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(216, 20);
            this.label1.Text = "Registration code:";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(3, 182);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(234, 37);
            this.textBox1.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 152);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(217, 20);
            this.label3.Text = "Please input licence code:";
            // 
            // comboBox1
            // 
            this.comboBox1.Items.Add("Device ID (recommend)");
            this.comboBox1.Items.Add("Storage Card 1 ID (recommend)");
            this.comboBox1.Items.Add("Storage Card 2 ID ");
            this.comboBox1.Items.Add("Storage Card 3 ID ");
            this.comboBox1.Items.Add("Storage Card 4 ID ");
            this.comboBox1.Items.Add("Storage Card 5 ID ");
            this.comboBox1.Items.Add("Storage Card 6 ID ");
            this.comboBox1.Items.Add("Storage Card 7 ID ");
            this.comboBox1.Items.Add("Storage Card 8 ID ");
            this.comboBox1.Items.Add("Storage Card 9 ID ");
            this.comboBox1.Items.Add("Storage Card 0 ID ");
            this.comboBox1.Location = new System.Drawing.Point(4, 37);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(233, 22);
            this.comboBox1.TabIndex = 6;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(4, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(216, 20);
            this.label4.Text = "Select registration device:";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(4, 101);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(234, 37);
            this.textBox2.TabIndex = 10;
            this.textBox2.Text = "Waiting select registration device.";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 266);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
        }
        #endregion





        /// <summary>
        /// Selecting item 0 fires SelectedIndexChanged, so the device registration code is shown as
        /// soon as the form opens.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            comboBox1.SelectedIndex = 0 ;
        }
    
   

     

        private void button1_Click(object sender, System.EventArgs e)
        {
            

        }

        /// <summary>
        /// Writes the serial-number file for the device chosen in comboBox1. The case index must
        /// match the order of the combo items.
        /// </summary>
        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            System.Text.StringBuilder sStorageCardName= new System.Text.StringBuilder();
            System.Text.StringBuilder pSnFilePath= new System.Text.StringBuilder(260);
            // The native call receives this exact path, so the file is written there.
            pSnFilePath.Append(@"\Program Files\Norteza\norteza.sn" );//DO NOT chaige it!

            System.Text.StringBuilder pSnPlainCode= new System.Text.StringBuilder();
            // The licence text goes to the native call exactly as entered, with no trimming or
            // validation.
            pSnPlainCode.Append(textBox1.Text);

            // this code sample demonstrate how to generate SN file by device id.
            if ( comboBox1.SelectedIndex>=0)
            {
                // Indexes 1 to 9 map to DSK1: to DSK9:. Index 10, the last item, maps to DSK0:.
                switch ( comboBox1.SelectedIndex )
                {
                    case 0:
                        if ( GenerateSnByDeviceID( pSnFilePath, pSnPlainCode ) )
                        {
                            // The shown path is read back from the buffer after the call.
                            MessageBox.Show("yes!\r\n[midavio1.sn] file saved as \r\n"+pSnFilePath );
                        }else
                        {
                            MessageBox.Show("no!");
                        }
                        break;
                    case 1:
                        // The card name gets a trailing colon, which is the device-name form the
                        // native call receives.
                        sStorageCardName.Append("DSK1:" );
                        if ( GenerateSnByStorageCardID( pSnFilePath, pSnPlainCode,sStorageCardName ) )
                        {
                            MessageBox.Show("yes!\r\n[midavio1.sn] file saved as \r\n"+pSnFilePath );
                        }else
                        {
                            MessageBox.Show("no!");
                        }
                        break;
                    case 2:
                        sStorageCardName.Append("DSK2:" );
                        if ( GenerateSnByStorageCardID( pSnFilePath, pSnPlainCode ,sStorageCardName) )
                        {
                            MessageBox.Show("yes!\r\n[midavio1.sn] file saved as \r\n"+pSnFilePath );
                        }else
                        {
                            MessageBox.Show("no!");
                        }
                        break;
                    case 3:
                        sStorageCardName.Append("DSK3:" );
                        if ( GenerateSnByStorageCardID( pSnFilePath, pSnPlainCode ,sStorageCardName) )
                        {
                            MessageBox.Show("yes!\r\n[midavio1.sn] file saved as \r\n"+pSnFilePath );
                        }else
                        {
                            MessageBox.Show("no!");
                        }
                        break;
                    case 4:
                        sStorageCardName.Append("DSK4:" );
                        if ( GenerateSnByStorageCardID( pSnFilePath, pSnPlainCode,sStorageCardName ) )
                        {
                            MessageBox.Show("yes!\r\n[midavio1.sn] file saved as \r\n"+pSnFilePath );
                        }else
                        {
                            MessageBox.Show("no!");
                        }
                        break;
                    case 5:
                        sStorageCardName.Append("DSK5:" );
                        if ( GenerateSnByStorageCardID( pSnFilePath, pSnPlainCode ,sStorageCardName) )
                        {
                            MessageBox.Show("yes!\r\n[midavio1.sn] file saved as \r\n"+pSnFilePath );
                        }else
                        {
                            MessageBox.Show("no!");
                        }
                        break;
                    case 6:
                        sStorageCardName.Append("DSK6:" );
                        if ( GenerateSnByStorageCardID( pSnFilePath, pSnPlainCode ,sStorageCardName) )
                        {
                            MessageBox.Show("yes!\r\n[midavio1.sn] file saved as \r\n"+pSnFilePath );
                        }else
                        {
                            MessageBox.Show("no!");
                        }
                        break;
                    case 7:
                        sStorageCardName.Append("DSK7:" );
                        if ( GenerateSnByStorageCardID( pSnFilePath, pSnPlainCode ,sStorageCardName) )
                        {
                            MessageBox.Show("yes!\r\n[midavio1.sn] file saved as \r\n"+pSnFilePath );
                        }else
                        {
                            MessageBox.Show("no!");
                        }
                        break;
                    case 8:
                        sStorageCardName.Append("DSK8:" );
                        if ( GenerateSnByStorageCardID( pSnFilePath, pSnPlainCode,sStorageCardName ) )
                        {
                            MessageBox.Show("yes!\r\n[midavio1.sn] file saved as \r\n"+pSnFilePath );
                        }else
                        {
                            MessageBox.Show("no!");
                        }
                        break;
                    case 9:
                        sStorageCardName.Append("DSK9:" );
                        if ( GenerateSnByStorageCardID( pSnFilePath, pSnPlainCode ,sStorageCardName) )
                        {
                            MessageBox.Show("yes!\r\n[midavio1.sn] file saved as \r\n"+pSnFilePath );
                        }else
                        {
                            MessageBox.Show("no!");
                        }
                        break;
                    // The tenth card is DSK0:, not DSK10:, matching the "Storage Card 0" item.
                    case 10:
                        sStorageCardName.Append("DSK0:" );
                        if ( GenerateSnByStorageCardID( pSnFilePath, pSnPlainCode ,sStorageCardName) )
                        {
                            MessageBox.Show("yes!\r\n[midavio1.sn] file saved as \r\n"+pSnFilePath );
                        }else
                        {
                            MessageBox.Show("no!");
                        }
                        break;

                }
            }

        }

        /// <summary>
        /// Refreshes the registration code whenever the selection changes, including the first
        /// selection made in Form1_Load.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Capacity 32 is the buffer size the native call can fill. A longer code would not
            // fit, so the size must match what the library writes.
            System.Text.StringBuilder sIC =new System.Text.StringBuilder(32);
            // Built fresh on each change so the card name never carries text from an earlier
            // selection.
            System.Text.StringBuilder sStorageCardName =new System.Text.StringBuilder();
            // A SelectedIndex of -1 (no selection) leaves textBox2 unchanged.
            if ( comboBox1.SelectedIndex >=0 )
            {
                switch ( comboBox1.SelectedIndex )
                {
                    case 0:
                        if ( GenerateICPlainCodeByDeviceID(sIC))
                        {
                            textBox2.Text = sIC.ToString();
                        }
                        else
                        {
                            // On failure the old code is replaced, so a stale code is never left
                            // on screen for the new selection.
                            textBox2.Text = "error";
                        }
                        break;
                    case 1:
                        sStorageCardName.Append("DSK1:");
                        if ( GenerateICPlainCodeByStorageCardID(sIC ,sStorageCardName ))
                        {
                            textBox2.Text = sIC.ToString();
                        }
                        else
                        {
                            // The error text names the card, so a missing card can be told apart
                            // from a device-ID failure.
                            textBox2.Text = "error DSK1:";
                        }
                        break;
                    case 2:
                        sStorageCardName.Append("DSK2:");
                        if ( GenerateICPlainCodeByStorageCardID(sIC ,sStorageCardName ))
                        {
                            textBox2.Text = sIC.ToString();
                        }
                        else
                        {
                            textBox2.Text = "error DSK2:";
                        }
                        break;
                    case 3:
                        sStorageCardName.Append("DSK3:");
                        if ( GenerateICPlainCodeByStorageCardID(sIC ,sStorageCardName ))
                        {
                            textBox2.Text = sIC.ToString();
                        }
                        else
                        {
                            textBox2.Text = "error DSK3:";
                        }
                        break;
                    case 4:
                        sStorageCardName.Append("DSK4:");
                        if ( GenerateICPlainCodeByStorageCardID(sIC ,sStorageCardName ))
                        {
                            textBox2.Text = sIC.ToString();
                        }
                        else
                        {
                            textBox2.Text = "error DSK4:";
                        }
                        break;
                    case 5:
                        sStorageCardName.Append("DSK5:");
                        if ( GenerateICPlainCodeByStorageCardID(sIC ,sStorageCardName ))
                        {
                            textBox2.Text = sIC.ToString();
                        }
                        else
                        {
                            textBox2.Text = "error DSK5:";
                        }
                        break;
                    case 6:
                        sStorageCardName.Append("DSK6:");
                        if ( GenerateICPlainCodeByStorageCardID(sIC ,sStorageCardName ))
                        {
                            textBox2.Text = sIC.ToString();
                        }
                        else
                        {
                            textBox2.Text = "error DSK6:";
                        }
                        break;
                    case 7:
                        sStorageCardName.Append("DSK7:");
                        if ( GenerateICPlainCodeByStorageCardID(sIC ,sStorageCardName ))
                        {
                            textBox2.Text = sIC.ToString();
                        }
                        else
                        {
                            textBox2.Text = "error DSK7:";
                        }
                        break;
                    case 8:
                        sStorageCardName.Append("DSK8:");
                        if ( GenerateICPlainCodeByStorageCardID(sIC ,sStorageCardName ))
                        {
                            textBox2.Text = sIC.ToString();
                        }
                        else
                        {
                            textBox2.Text = "error DSK8:";
                        }
                        break;
                    case 9:
                        sStorageCardName.Append("DSK9:");
                        if ( GenerateICPlainCodeByStorageCardID(sIC ,sStorageCardName ))
                        {
                            textBox2.Text = sIC.ToString();
                        }
                        else
                        {
                            textBox2.Text = "error DSK9:";
                        }
                        break;
                    // The last item maps to DSK0:, the same mapping used when writing the file.
                    case 10:
                        sStorageCardName.Append("DSK0:");
                        if ( GenerateICPlainCodeByStorageCardID(sIC ,sStorageCardName ))
                        {
                            textBox2.Text = sIC.ToString();
                        }
                        else
                        {
                            textBox2.Text = "error DSK0:";
                        }
                        break;
                }
            }

        }

        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox2;
        /// <summary>
        /// Disposes designer components only when called from Dispose(), not from the finalizer.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
    }
}

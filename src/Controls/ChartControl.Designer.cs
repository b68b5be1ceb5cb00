namespace LanraTec.Desktop.Controls
{
    partial class ChartControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ChartToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // ChartToolTip
            // 
            this.ChartToolTip.ShowAlways = true;
            this.ChartToolTip.ToolTipTitle = "Chart";
            // 
            // ChartControl
            // 
            this.AccessibleDescription = "";
            this.AccessibleName = "";
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Chart;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CausesValidation = false;
            this.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Margin = new System.Windows.Forms.Padding(0, 13, 0, 0);
            this.Name = "ChartControl";
            this.Size = new System.Drawing.Size(570, 120);
            this.UseCustomBackColor = true;
            this.Load += new System.EventHandler(this.ChartControlLoad);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip ChartToolTip;
    }
}

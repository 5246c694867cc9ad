namespace PowerPointAddIn
{
    partial class Print_Dialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBoxRange = new System.Windows.Forms.GroupBox();
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.radioButtonCurrentSlide = new System.Windows.Forms.RadioButton();
            this.radioButtonSlides = new System.Windows.Forms.RadioButton();
            this.textBoxSlides = new System.Windows.Forms.TextBox();
            this.labelWhat = new System.Windows.Forms.Label();
            this.comboBoxWhat = new System.Windows.Forms.ComboBox();
            this.labelSlidesPerPage = new System.Windows.Forms.Label();
            this.comboBoxSlidesPerPage = new System.Windows.Forms.ComboBox();
            this.labelOrder = new System.Windows.Forms.Label();
            this.comboBoxOrder = new System.Windows.Forms.ComboBox();
            this.checkBoxFrameSlides = new System.Windows.Forms.CheckBox();
            this.checkBoxCommentsAndInk = new System.Windows.Forms.CheckBox();
            this.labelCopies = new System.Windows.Forms.Label();
            this.numericUpDownCopies = new System.Windows.Forms.NumericUpDown();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCopies)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxRange
            // 
            this.groupBoxRange.Controls.Add(this.radioButtonAll);
            this.groupBoxRange.Controls.Add(this.radioButtonCurrentSlide);
            this.groupBoxRange.Controls.Add(this.radioButtonSlides);
            this.groupBoxRange.Controls.Add(this.textBoxSlides);
            this.groupBoxRange.Location = new System.Drawing.Point(12, 12);
            this.groupBoxRange.Name = "groupBoxRange";
            this.groupBoxRange.Size = new System.Drawing.Size(396, 100);
            this.groupBoxRange.TabIndex = 0;
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.Location = new System.Drawing.Point(12, 20);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(200, 22);
            this.radioButtonAll.TabIndex = 1;
            // 
            // radioButtonCurrentSlide
            // 
            this.radioButtonCurrentSlide.Location = new System.Drawing.Point(12, 44);
            this.radioButtonCurrentSlide.Name = "radioButtonCurrentSlide";
            this.radioButtonCurrentSlide.Size = new System.Drawing.Size(200, 22);
            this.radioButtonCurrentSlide.TabIndex = 2;
            // 
            // radioButtonSlides
            // 
            this.radioButtonSlides.Location = new System.Drawing.Point(12, 68);
            this.radioButtonSlides.Name = "radioButtonSlides";
            this.radioButtonSlides.Size = new System.Drawing.Size(100, 22);
            this.radioButtonSlides.TabIndex = 3;
            // 
            // textBoxSlides
            // 
            this.textBoxSlides.Location = new System.Drawing.Point(120, 68);
            this.textBoxSlides.Name = "textBoxSlides";
            this.textBoxSlides.Size = new System.Drawing.Size(150, 22);
            this.textBoxSlides.TabIndex = 4;
            // 
            // labelWhat
            // 
            this.labelWhat.Location = new System.Drawing.Point(12, 124);
            this.labelWhat.Name = "labelWhat";
            this.labelWhat.Size = new System.Drawing.Size(130, 22);
            this.labelWhat.TabIndex = 5;
            // 
            // comboBoxWhat
            // 
            this.comboBoxWhat.Location = new System.Drawing.Point(150, 121);
            this.comboBoxWhat.Name = "comboBoxWhat";
            this.comboBoxWhat.Size = new System.Drawing.Size(150, 22);
            this.comboBoxWhat.TabIndex = 6;
            this.comboBoxWhat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // labelSlidesPerPage
            // 
            this.labelSlidesPerPage.Location = new System.Drawing.Point(12, 152);
            this.labelSlidesPerPage.Name = "labelSlidesPerPage";
            this.labelSlidesPerPage.Size = new System.Drawing.Size(130, 22);
            this.labelSlidesPerPage.TabIndex = 7;
            // 
            // comboBoxSlidesPerPage
            // 
            this.comboBoxSlidesPerPage.Location = new System.Drawing.Point(150, 149);
            this.comboBoxSlidesPerPage.Name = "comboBoxSlidesPerPage";
            this.comboBoxSlidesPerPage.Size = new System.Drawing.Size(60, 22);
            this.comboBoxSlidesPerPage.TabIndex = 8;
            this.comboBoxSlidesPerPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // labelOrder
            // 
            this.labelOrder.Location = new System.Drawing.Point(12, 180);
            this.labelOrder.Name = "labelOrder";
            this.labelOrder.Size = new System.Drawing.Size(130, 22);
            this.labelOrder.TabIndex = 9;
            // 
            // comboBoxOrder
            // 
            this.comboBoxOrder.Location = new System.Drawing.Point(150, 177);
            this.comboBoxOrder.Name = "comboBoxOrder";
            this.comboBoxOrder.Size = new System.Drawing.Size(150, 22);
            this.comboBoxOrder.TabIndex = 10;
            this.comboBoxOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // checkBoxFrameSlides
            // 
            this.checkBoxFrameSlides.Location = new System.Drawing.Point(12, 206);
            this.checkBoxFrameSlides.Name = "checkBoxFrameSlides";
            this.checkBoxFrameSlides.Size = new System.Drawing.Size(190, 22);
            this.checkBoxFrameSlides.TabIndex = 11;
            // 
            // checkBoxCommentsAndInk
            // 
            this.checkBoxCommentsAndInk.Location = new System.Drawing.Point(208, 206);
            this.checkBoxCommentsAndInk.Name = "checkBoxCommentsAndInk";
            this.checkBoxCommentsAndInk.Size = new System.Drawing.Size(200, 22);
            this.checkBoxCommentsAndInk.TabIndex = 12;
            // 
            // labelCopies
            // 
            this.labelCopies.Location = new System.Drawing.Point(12, 236);
            this.labelCopies.Name = "labelCopies";
            this.labelCopies.Size = new System.Drawing.Size(130, 22);
            this.labelCopies.TabIndex = 13;
            // 
            // numericUpDownCopies
            // 
            this.numericUpDownCopies.Location = new System.Drawing.Point(150, 234);
            this.numericUpDownCopies.Name = "numericUpDownCopies";
            this.numericUpDownCopies.Size = new System.Drawing.Size(60, 22);
            this.numericUpDownCopies.TabIndex = 14;
            this.numericUpDownCopies.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownCopies.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(100, 268);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(90, 25);
            this.buttonPrint.TabIndex = 15;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new System.Drawing.Point(196, 268);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(126, 25);
            this.buttonOpen.TabIndex = 16;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(328, 268);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 25);
            this.buttonCancel.TabIndex = 17;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // Print_Dialog
            // 
            this.AcceptButton = this.buttonPrint;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(420, 305);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.numericUpDownCopies);
            this.Controls.Add(this.labelCopies);
            this.Controls.Add(this.checkBoxCommentsAndInk);
            this.Controls.Add(this.checkBoxFrameSlides);
            this.Controls.Add(this.comboBoxOrder);
            this.Controls.Add(this.labelOrder);
            this.Controls.Add(this.comboBoxSlidesPerPage);
            this.Controls.Add(this.labelSlidesPerPage);
            this.Controls.Add(this.comboBoxWhat);
            this.Controls.Add(this.labelWhat);
            this.Controls.Add(this.groupBoxRange);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Print_Dialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.groupBoxRange.ResumeLayout(false);
            this.groupBoxRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCopies)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxRange;
        private System.Windows.Forms.RadioButton radioButtonAll;
        private System.Windows.Forms.RadioButton radioButtonCurrentSlide;
        private System.Windows.Forms.RadioButton radioButtonSlides;
        private System.Windows.Forms.TextBox textBoxSlides;
        private System.Windows.Forms.Label labelWhat;
        private System.Windows.Forms.ComboBox comboBoxWhat;
        private System.Windows.Forms.Label labelSlidesPerPage;
        private System.Windows.Forms.ComboBox comboBoxSlidesPerPage;
        private System.Windows.Forms.Label labelOrder;
        private System.Windows.Forms.ComboBox comboBoxOrder;
        private System.Windows.Forms.CheckBox checkBoxFrameSlides;
        private System.Windows.Forms.CheckBox checkBoxCommentsAndInk;
        private System.Windows.Forms.Label labelCopies;
        private System.Windows.Forms.NumericUpDown numericUpDownCopies;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Button buttonCancel;
    }
}

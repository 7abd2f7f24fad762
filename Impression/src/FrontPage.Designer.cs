namespace Impression
{
    partial class FrontPage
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlGiffer = new System.Windows.Forms.TabControl();
            this.tabPageSetup = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonLoadAndSetup = new System.Windows.Forms.Button();
            this.labelFileNameToSave = new System.Windows.Forms.Label();
            this.buttonSelectArchiveDirectory = new System.Windows.Forms.Button();
            this.buttonSelectInputFile = new System.Windows.Forms.Button();
            this.textBoxArchiveDirectory = new System.Windows.Forms.TextBox();
            this.comboBoxFileTypeToSave = new System.Windows.Forms.ComboBox();
            this.labelArchiveDirectory = new System.Windows.Forms.Label();
            this.textBoxInputFile = new System.Windows.Forms.TextBox();
            this.textBoxFilenameToSave = new System.Windows.Forms.TextBox();
            this.labelFileToLoad = new System.Windows.Forms.Label();
            this.tabPageStaticActions = new System.Windows.Forms.TabPage();
            this.panelContourConfiguration = new System.Windows.Forms.Panel();
            this.textBoxClosureThreshold = new System.Windows.Forms.TextBox();
            this.labelClosureThreshold = new System.Windows.Forms.Label();
            this.checkBoxClosedContoursOnly = new System.Windows.Forms.CheckBox();
            this.textBoxMinContourSize = new System.Windows.Forms.TextBox();
            this.labelMinContourElements = new System.Windows.Forms.Label();
            this.panelFindColours = new System.Windows.Forms.Panel();
            this.labelPalletToSave = new System.Windows.Forms.Label();
            this.labelBoundaryColour = new System.Windows.Forms.Label();
            this.textBoxBoundaryBlue = new System.Windows.Forms.TextBox();
            this.textBoxBoundaryGreen = new System.Windows.Forms.TextBox();
            this.textBoxBoundaryR = new System.Windows.Forms.TextBox();
            this.labelThreeb = new System.Windows.Forms.Label();
            this.buttonBoundariesOnly = new System.Windows.Forms.Button();
            this.buttonRecallPallet = new System.Windows.Forms.Button();
            this.buttonSavePallet = new System.Windows.Forms.Button();
            this.buttonFindColourPallet = new System.Windows.Forms.Button();
            this.textBoxColourPallet = new System.Windows.Forms.TextBox();
            this.labelFour = new System.Windows.Forms.Label();
            this.labelThreea = new System.Windows.Forms.Label();
            this.labelTwo = new System.Windows.Forms.Label();
            this.labelOne = new System.Windows.Forms.Label();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.buttonStopContourCreation = new System.Windows.Forms.Button();
            this.labelAddingBoundearies = new System.Windows.Forms.Label();
            this.buttonColourFromPallet = new System.Windows.Forms.Button();
            this.buttonContoursOfSelectedColours = new System.Windows.Forms.Button();
            this.buttonPlotSelectedColours = new System.Windows.Forms.Button();
            this.buttonFindColours = new System.Windows.Forms.Button();
            this.dataGridViewColoursFound = new System.Windows.Forms.DataGridView();
            this.ColumnIndexNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFoundRed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFoundGreen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFoundBlue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabPageStaticAction2 = new System.Windows.Forms.TabPage();
            this.panelSelectedColours = new System.Windows.Forms.Panel();
            this.panelPlotColoursHelper = new System.Windows.Forms.Panel();
            this.checkBoxToPlot = new System.Windows.Forms.CheckBox();
            this.buttonSubstituteColours = new System.Windows.Forms.Button();
            this.checkBoxCompartmentalise = new System.Windows.Forms.CheckBox();
            this.textBoxRadix = new System.Windows.Forms.TextBox();
            this.labelRadix = new System.Windows.Forms.Label();
            this.dataGridViewSelectedColours = new System.Windows.Forms.DataGridView();
            this.ColumnSelectedColourNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSelectedColourRed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSelectedColourGreen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSelectedColourBlue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSelectedColourSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.panelImageContours2 = new System.Windows.Forms.Panel();
            this.panelStartingColourPanel = new System.Windows.Forms.Panel();
            this.labelPalletName = new System.Windows.Forms.Label();
            this.buttonCreateSyntheticColours = new System.Windows.Forms.Button();
            this.textBoxPalletFileName = new System.Windows.Forms.TextBox();
            this.buttonSearchForPalette = new System.Windows.Forms.Button();
            this.buttonSavePallet2 = new System.Windows.Forms.Button();
            this.buttonRecallPallet2 = new System.Windows.Forms.Button();
            this.textBoxNumberOfColours2 = new System.Windows.Forms.TextBox();
            this.labelAddingBoundaries2 = new System.Windows.Forms.Label();
            this.buttonStop2Creation = new System.Windows.Forms.Button();
            this.buttonBoundariesOnly2 = new System.Windows.Forms.Button();
            this.labelStep3b_2 = new System.Windows.Forms.Label();
            this.buttonAddBoundaries = new System.Windows.Forms.Button();
            this.labelStep3a_2 = new System.Windows.Forms.Label();
            this.buttonSelectedAllNone2 = new System.Windows.Forms.Button();
            this.buttonPlotSelectedColours2 = new System.Windows.Forms.Button();
            this.labelStep2_2 = new System.Windows.Forms.Label();
            this.buttonGetColours2 = new System.Windows.Forms.Button();
            this.labelStep1_2 = new System.Windows.Forms.Label();
            this.dataGridViewImageContours2 = new System.Windows.Forms.DataGridView();
            this.Number2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Red2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Green2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Blue2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Selected2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabPagePallet = new System.Windows.Forms.TabPage();
            this.panelPreperation = new System.Windows.Forms.Panel();
            this.buttonDisplayColour = new System.Windows.Forms.Button();
            this.textBoxClickPosY = new System.Windows.Forms.TextBox();
            this.textBoxClickPosX = new System.Windows.Forms.TextBox();
            this.textBoxTextToAdd = new System.Windows.Forms.TextBox();
            this.buttonStartDraw = new System.Windows.Forms.Button();
            this.buttonAddText = new System.Windows.Forms.Button();
            this.buttonEndDraw = new System.Windows.Forms.Button();
            this.labelClickPosition = new System.Windows.Forms.Label();
            this.labelBespokecolour = new System.Windows.Forms.Label();
            this.buttonAddBespokeColour = new System.Windows.Forms.Button();
            this.textBoxBespokeColourR = new System.Windows.Forms.TextBox();
            this.textBoxBespokeColourB = new System.Windows.Forms.TextBox();
            this.textBoxBespokeColourG = new System.Windows.Forms.TextBox();
            this.panelFreeformPaint = new System.Windows.Forms.Panel();
            this.labelRegionSize = new System.Windows.Forms.Label();
            this.labelOrphanCriteria = new System.Windows.Forms.Label();
            this.comboBoxOrphanCriteria = new System.Windows.Forms.ComboBox();
            this.checkBoxOuterBorder = new System.Windows.Forms.CheckBox();
            this.buttonRemoveNarrowBoundaries = new System.Windows.Forms.Button();
            this.buttonAddColourNumbers = new System.Windows.Forms.Button();
            this.checkBoxUseRegionColour = new System.Windows.Forms.CheckBox();
            this.comboBoxSmoothingLevel = new System.Windows.Forms.ComboBox();
            this.labelSmoothingLevel = new System.Windows.Forms.Label();
            this.buttonCreateNewRegionsFromCurvyBoundaries = new System.Windows.Forms.Button();
            this.buttonDisplayUsingRegions = new System.Windows.Forms.Button();
            this.comboBoxOrphanSize = new System.Windows.Forms.ComboBox();
            this.buttonDrawAllRegionBoundaries = new System.Windows.Forms.Button();
            this.checkBoxFillRegion = new System.Windows.Forms.CheckBox();
            this.comboBoxStartDirectionForBoundary = new System.Windows.Forms.ComboBox();
            this.labelStartDirectionForBoundary = new System.Windows.Forms.Label();
            this.buttonRemoveOrphans = new System.Windows.Forms.Button();
            this.buttonDrawRegionBoundary = new System.Windows.Forms.Button();
            this.panelRectilinearPaint = new System.Windows.Forms.Panel();
            this.dataGridViewBespokeColouring = new System.Windows.Forms.DataGridView();
            this.ColumnBespokeColourIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBospokeColorXStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBespokeColourXEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBespokeColourYStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBespokeColourYEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBespokeColourSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.textBoxBespokePalletFile = new System.Windows.Forms.TextBox();
            this.buttonBespokePalletFileSelect = new System.Windows.Forms.Button();
            this.buttonSaveBespokePalette = new System.Windows.Forms.Button();
            this.buttonRecallBespokePalette = new System.Windows.Forms.Button();
            this.labelBespokePaletteName = new System.Windows.Forms.Label();
            this.panelResize = new System.Windows.Forms.Panel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonResize = new System.Windows.Forms.Button();
            this.textBoxImageHeight = new System.Windows.Forms.TextBox();
            this.labelHeight = new System.Windows.Forms.Label();
            this.textBoxImageWidth = new System.Windows.Forms.TextBox();
            this.labelWidth = new System.Windows.Forms.Label();
            this.panelPallet = new System.Windows.Forms.Panel();
            this.pictureBoxPallet = new System.Windows.Forms.PictureBox();
            this.tabPageImageEditor = new System.Windows.Forms.TabPage();
            this.panelOrphans = new System.Windows.Forms.Panel();
            this.textBoxAverageCellSize1 = new System.Windows.Forms.TextBox();
            this.labelAverageCellSize = new System.Windows.Forms.Label();
            this.textBoxNumberOfIterations1 = new System.Windows.Forms.TextBox();
            this.labelIterations = new System.Windows.Forms.Label();
            this.buttonFieldsDisplay_1 = new System.Windows.Forms.Button();
            this.buttonCalculateRegionFields = new System.Windows.Forms.Button();
            this.panelPalletImageEditor = new System.Windows.Forms.Panel();
            this.pictureBoxImageEditor = new System.Windows.Forms.PictureBox();
            this.tabPageTools = new System.Windows.Forms.TabPage();
            this.panelReduceVideo = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonResize2 = new System.Windows.Forms.Button();
            this.textBoxResizeHeight2 = new System.Windows.Forms.TextBox();
            this.labelResizeHeight2 = new System.Windows.Forms.Label();
            this.textBoxResizeWidth2 = new System.Windows.Forms.TextBox();
            this.labelResizeWidth2 = new System.Windows.Forms.Label();
            this.labelResizeInProgress = new System.Windows.Forms.Label();
            this.buttonUpscaleImage = new System.Windows.Forms.Button();
            this.comboBoxReductionscale = new System.Windows.Forms.ComboBox();
            this.labelReductionScale = new System.Windows.Forms.Label();
            this.buttonReduceImage = new System.Windows.Forms.Button();
            this.panelRotate = new System.Windows.Forms.Panel();
            this.comboBoxRotationType = new System.Windows.Forms.ComboBox();
            this.labelRotationType = new System.Windows.Forms.Label();
            this.buttonRotateImage = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.panelSubstituteColours = new System.Windows.Forms.Panel();
            this.textBoxSubstituteColourR = new System.Windows.Forms.TextBox();
            this.textBoxSubstituteColourG = new System.Windows.Forms.TextBox();
            this.textBoxSubstituteColourB = new System.Windows.Forms.TextBox();
            this.labelSubstituteColour = new System.Windows.Forms.Label();
            this.tabControlGiffer.SuspendLayout();
            this.tabPageSetup.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPageStaticActions.SuspendLayout();
            this.panelContourConfiguration.SuspendLayout();
            this.panelFindColours.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewColoursFound)).BeginInit();
            this.tabPageStaticAction2.SuspendLayout();
            this.panelSelectedColours.SuspendLayout();
            this.panelPlotColoursHelper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedColours)).BeginInit();
            this.panelImageContours2.SuspendLayout();
            this.panelStartingColourPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImageContours2)).BeginInit();
            this.tabPagePallet.SuspendLayout();
            this.panelPreperation.SuspendLayout();
            this.panelFreeformPaint.SuspendLayout();
            this.panelRectilinearPaint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBespokeColouring)).BeginInit();
            this.panelResize.SuspendLayout();
            this.panelPallet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPallet)).BeginInit();
            this.tabPageImageEditor.SuspendLayout();
            this.panelOrphans.SuspendLayout();
            this.panelPalletImageEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImageEditor)).BeginInit();
            this.tabPageTools.SuspendLayout();
            this.panelReduceVideo.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelRotate.SuspendLayout();
            this.panelSubstituteColours.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlGiffer
            // 
            this.tabControlGiffer.Controls.Add(this.tabPageSetup);
            this.tabControlGiffer.Controls.Add(this.tabPageStaticActions);
            this.tabControlGiffer.Controls.Add(this.tabPageStaticAction2);
            this.tabControlGiffer.Controls.Add(this.tabPagePallet);
            this.tabControlGiffer.Controls.Add(this.tabPageImageEditor);
            this.tabControlGiffer.Controls.Add(this.tabPageTools);
            this.tabControlGiffer.Location = new System.Drawing.Point(12, 12);
            this.tabControlGiffer.Name = "tabControlGiffer";
            this.tabControlGiffer.SelectedIndex = 0;
            this.tabControlGiffer.Size = new System.Drawing.Size(1009, 786);
            this.tabControlGiffer.TabIndex = 0;
            // 
            // tabPageSetup
            // 
            this.tabPageSetup.Controls.Add(this.panel1);
            this.tabPageSetup.Location = new System.Drawing.Point(4, 22);
            this.tabPageSetup.Name = "tabPageSetup";
            this.tabPageSetup.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSetup.Size = new System.Drawing.Size(1001, 760);
            this.tabPageSetup.TabIndex = 0;
            this.tabPageSetup.Text = "Setup";
            this.tabPageSetup.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.SkyBlue;
            this.panel1.Controls.Add(this.buttonLoadAndSetup);
            this.panel1.Controls.Add(this.labelFileNameToSave);
            this.panel1.Controls.Add(this.buttonSelectArchiveDirectory);
            this.panel1.Controls.Add(this.buttonSelectInputFile);
            this.panel1.Controls.Add(this.textBoxArchiveDirectory);
            this.panel1.Controls.Add(this.comboBoxFileTypeToSave);
            this.panel1.Controls.Add(this.labelArchiveDirectory);
            this.panel1.Controls.Add(this.textBoxInputFile);
            this.panel1.Controls.Add(this.textBoxFilenameToSave);
            this.panel1.Controls.Add(this.labelFileToLoad);
            this.panel1.Location = new System.Drawing.Point(23, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(833, 296);
            this.panel1.TabIndex = 11;
            // 
            // buttonLoadAndSetup
            // 
            this.buttonLoadAndSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLoadAndSetup.Location = new System.Drawing.Point(19, 237);
            this.buttonLoadAndSetup.Name = "buttonLoadAndSetup";
            this.buttonLoadAndSetup.Size = new System.Drawing.Size(75, 36);
            this.buttonLoadAndSetup.TabIndex = 6;
            this.buttonLoadAndSetup.Text = "Load and Setup";
            this.buttonLoadAndSetup.UseVisualStyleBackColor = true;
            this.buttonLoadAndSetup.Click += new System.EventHandler(this.buttonLoadAndSetup_Click);
            // 
            // labelFileNameToSave
            // 
            this.labelFileNameToSave.AutoSize = true;
            this.labelFileNameToSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFileNameToSave.Location = new System.Drawing.Point(23, 165);
            this.labelFileNameToSave.Name = "labelFileNameToSave";
            this.labelFileNameToSave.Size = new System.Drawing.Size(107, 13);
            this.labelFileNameToSave.TabIndex = 7;
            this.labelFileNameToSave.Text = "Filename to save:";
            // 
            // buttonSelectArchiveDirectory
            // 
            this.buttonSelectArchiveDirectory.Location = new System.Drawing.Point(674, 52);
            this.buttonSelectArchiveDirectory.Name = "buttonSelectArchiveDirectory";
            this.buttonSelectArchiveDirectory.Size = new System.Drawing.Size(69, 20);
            this.buttonSelectArchiveDirectory.TabIndex = 2;
            this.buttonSelectArchiveDirectory.Text = "...";
            this.buttonSelectArchiveDirectory.UseVisualStyleBackColor = true;
            this.buttonSelectArchiveDirectory.Click += new System.EventHandler(this.buttonSelectArchiveDirectory_Click);
            // 
            // buttonSelectInputFile
            // 
            this.buttonSelectInputFile.Location = new System.Drawing.Point(680, 106);
            this.buttonSelectInputFile.Name = "buttonSelectInputFile";
            this.buttonSelectInputFile.Size = new System.Drawing.Size(69, 23);
            this.buttonSelectInputFile.TabIndex = 5;
            this.buttonSelectInputFile.Text = "...";
            this.buttonSelectInputFile.UseVisualStyleBackColor = true;
            this.buttonSelectInputFile.Click += new System.EventHandler(this.buttonSelectInputFile_Click);
            // 
            // textBoxArchiveDirectory
            // 
            this.textBoxArchiveDirectory.Location = new System.Drawing.Point(132, 53);
            this.textBoxArchiveDirectory.Name = "textBoxArchiveDirectory";
            this.textBoxArchiveDirectory.Size = new System.Drawing.Size(517, 20);
            this.textBoxArchiveDirectory.TabIndex = 1;
            // 
            // comboBoxFileTypeToSave
            // 
            this.comboBoxFileTypeToSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxFileTypeToSave.FormattingEnabled = true;
            this.comboBoxFileTypeToSave.Items.AddRange(new object[] {
            ".jpg",
            ".png",
            ".bmp",
            ".tiff"});
            this.comboBoxFileTypeToSave.Location = new System.Drawing.Point(478, 157);
            this.comboBoxFileTypeToSave.Name = "comboBoxFileTypeToSave";
            this.comboBoxFileTypeToSave.Size = new System.Drawing.Size(61, 21);
            this.comboBoxFileTypeToSave.TabIndex = 9;
            this.comboBoxFileTypeToSave.Text = ".jpg";
            // 
            // labelArchiveDirectory
            // 
            this.labelArchiveDirectory.AutoSize = true;
            this.labelArchiveDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelArchiveDirectory.Location = new System.Drawing.Point(23, 56);
            this.labelArchiveDirectory.Name = "labelArchiveDirectory";
            this.labelArchiveDirectory.Size = new System.Drawing.Size(107, 13);
            this.labelArchiveDirectory.TabIndex = 0;
            this.labelArchiveDirectory.Text = "Archive directory:";
            // 
            // textBoxInputFile
            // 
            this.textBoxInputFile.Location = new System.Drawing.Point(132, 106);
            this.textBoxInputFile.Name = "textBoxInputFile";
            this.textBoxInputFile.Size = new System.Drawing.Size(517, 20);
            this.textBoxInputFile.TabIndex = 4;
            // 
            // textBoxFilenameToSave
            // 
            this.textBoxFilenameToSave.Location = new System.Drawing.Point(136, 158);
            this.textBoxFilenameToSave.Name = "textBoxFilenameToSave";
            this.textBoxFilenameToSave.Size = new System.Drawing.Size(317, 20);
            this.textBoxFilenameToSave.TabIndex = 8;
            // 
            // labelFileToLoad
            // 
            this.labelFileToLoad.AutoSize = true;
            this.labelFileToLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFileToLoad.Location = new System.Drawing.Point(23, 113);
            this.labelFileToLoad.Name = "labelFileToLoad";
            this.labelFileToLoad.Size = new System.Drawing.Size(61, 13);
            this.labelFileToLoad.TabIndex = 3;
            this.labelFileToLoad.Text = "Input file:";
            // 
            // tabPageStaticActions
            // 
            this.tabPageStaticActions.Controls.Add(this.panelContourConfiguration);
            this.tabPageStaticActions.Controls.Add(this.panelFindColours);
            this.tabPageStaticActions.Location = new System.Drawing.Point(4, 22);
            this.tabPageStaticActions.Name = "tabPageStaticActions";
            this.tabPageStaticActions.Size = new System.Drawing.Size(1001, 760);
            this.tabPageStaticActions.TabIndex = 2;
            this.tabPageStaticActions.Text = "Static Actions";
            this.tabPageStaticActions.UseVisualStyleBackColor = true;
            // 
            // panelContourConfiguration
            // 
            this.panelContourConfiguration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.panelContourConfiguration.Controls.Add(this.textBoxClosureThreshold);
            this.panelContourConfiguration.Controls.Add(this.labelClosureThreshold);
            this.panelContourConfiguration.Controls.Add(this.checkBoxClosedContoursOnly);
            this.panelContourConfiguration.Controls.Add(this.textBoxMinContourSize);
            this.panelContourConfiguration.Controls.Add(this.labelMinContourElements);
            this.panelContourConfiguration.Location = new System.Drawing.Point(559, 414);
            this.panelContourConfiguration.Name = "panelContourConfiguration";
            this.panelContourConfiguration.Size = new System.Drawing.Size(362, 181);
            this.panelContourConfiguration.TabIndex = 8;
            // 
            // textBoxClosureThreshold
            // 
            this.textBoxClosureThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxClosureThreshold.Location = new System.Drawing.Point(286, 46);
            this.textBoxClosureThreshold.Name = "textBoxClosureThreshold";
            this.textBoxClosureThreshold.Size = new System.Drawing.Size(58, 20);
            this.textBoxClosureThreshold.TabIndex = 4;
            // 
            // labelClosureThreshold
            // 
            this.labelClosureThreshold.AutoSize = true;
            this.labelClosureThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelClosureThreshold.Location = new System.Drawing.Point(171, 53);
            this.labelClosureThreshold.Name = "labelClosureThreshold";
            this.labelClosureThreshold.Size = new System.Drawing.Size(109, 13);
            this.labelClosureThreshold.TabIndex = 3;
            this.labelClosureThreshold.Text = "Closure threshold:";
            // 
            // checkBoxClosedContoursOnly
            // 
            this.checkBoxClosedContoursOnly.AutoSize = true;
            this.checkBoxClosedContoursOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxClosedContoursOnly.Location = new System.Drawing.Point(21, 53);
            this.checkBoxClosedContoursOnly.Name = "checkBoxClosedContoursOnly";
            this.checkBoxClosedContoursOnly.Size = new System.Drawing.Size(144, 17);
            this.checkBoxClosedContoursOnly.TabIndex = 2;
            this.checkBoxClosedContoursOnly.Text = "Closed contours only";
            this.checkBoxClosedContoursOnly.UseVisualStyleBackColor = true;
            // 
            // textBoxMinContourSize
            // 
            this.textBoxMinContourSize.Location = new System.Drawing.Point(194, 12);
            this.textBoxMinContourSize.Name = "textBoxMinContourSize";
            this.textBoxMinContourSize.Size = new System.Drawing.Size(57, 20);
            this.textBoxMinContourSize.TabIndex = 1;
            // 
            // labelMinContourElements
            // 
            this.labelMinContourElements.AutoSize = true;
            this.labelMinContourElements.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMinContourElements.Location = new System.Drawing.Point(18, 19);
            this.labelMinContourElements.Name = "labelMinContourElements";
            this.labelMinContourElements.Size = new System.Drawing.Size(160, 13);
            this.labelMinContourElements.TabIndex = 0;
            this.labelMinContourElements.Text = "Min. no. Contour Elements:";
            // 
            // panelFindColours
            // 
            this.panelFindColours.BackColor = System.Drawing.Color.PowderBlue;
            this.panelFindColours.Controls.Add(this.labelPalletToSave);
            this.panelFindColours.Controls.Add(this.labelBoundaryColour);
            this.panelFindColours.Controls.Add(this.textBoxBoundaryBlue);
            this.panelFindColours.Controls.Add(this.textBoxBoundaryGreen);
            this.panelFindColours.Controls.Add(this.textBoxBoundaryR);
            this.panelFindColours.Controls.Add(this.labelThreeb);
            this.panelFindColours.Controls.Add(this.buttonBoundariesOnly);
            this.panelFindColours.Controls.Add(this.buttonRecallPallet);
            this.panelFindColours.Controls.Add(this.buttonSavePallet);
            this.panelFindColours.Controls.Add(this.buttonFindColourPallet);
            this.panelFindColours.Controls.Add(this.textBoxColourPallet);
            this.panelFindColours.Controls.Add(this.labelFour);
            this.panelFindColours.Controls.Add(this.labelThreea);
            this.panelFindColours.Controls.Add(this.labelTwo);
            this.panelFindColours.Controls.Add(this.labelOne);
            this.panelFindColours.Controls.Add(this.buttonSelectAll);
            this.panelFindColours.Controls.Add(this.buttonStopContourCreation);
            this.panelFindColours.Controls.Add(this.labelAddingBoundearies);
            this.panelFindColours.Controls.Add(this.buttonColourFromPallet);
            this.panelFindColours.Controls.Add(this.buttonContoursOfSelectedColours);
            this.panelFindColours.Controls.Add(this.buttonPlotSelectedColours);
            this.panelFindColours.Controls.Add(this.buttonFindColours);
            this.panelFindColours.Controls.Add(this.dataGridViewColoursFound);
            this.panelFindColours.Location = new System.Drawing.Point(16, 17);
            this.panelFindColours.Name = "panelFindColours";
            this.panelFindColours.Size = new System.Drawing.Size(537, 578);
            this.panelFindColours.TabIndex = 6;
            // 
            // labelPalletToSave
            // 
            this.labelPalletToSave.AutoSize = true;
            this.labelPalletToSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPalletToSave.Location = new System.Drawing.Point(14, 453);
            this.labelPalletToSave.Name = "labelPalletToSave";
            this.labelPalletToSave.Size = new System.Drawing.Size(64, 13);
            this.labelPalletToSave.TabIndex = 27;
            this.labelPalletToSave.Text = "Pallet file:";
            // 
            // labelBoundaryColour
            // 
            this.labelBoundaryColour.AutoSize = true;
            this.labelBoundaryColour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBoundaryColour.Location = new System.Drawing.Point(352, 408);
            this.labelBoundaryColour.Name = "labelBoundaryColour";
            this.labelBoundaryColour.Size = new System.Drawing.Size(103, 13);
            this.labelBoundaryColour.TabIndex = 26;
            this.labelBoundaryColour.Text = "Boundary colour:";
            // 
            // textBoxBoundaryBlue
            // 
            this.textBoxBoundaryBlue.Location = new System.Drawing.Point(453, 424);
            this.textBoxBoundaryBlue.Name = "textBoxBoundaryBlue";
            this.textBoxBoundaryBlue.Size = new System.Drawing.Size(43, 20);
            this.textBoxBoundaryBlue.TabIndex = 25;
            this.textBoxBoundaryBlue.Text = "0";
            // 
            // textBoxBoundaryGreen
            // 
            this.textBoxBoundaryGreen.Location = new System.Drawing.Point(405, 424);
            this.textBoxBoundaryGreen.Name = "textBoxBoundaryGreen";
            this.textBoxBoundaryGreen.Size = new System.Drawing.Size(42, 20);
            this.textBoxBoundaryGreen.TabIndex = 24;
            this.textBoxBoundaryGreen.Text = "0";
            // 
            // textBoxBoundaryR
            // 
            this.textBoxBoundaryR.Location = new System.Drawing.Point(355, 424);
            this.textBoxBoundaryR.Name = "textBoxBoundaryR";
            this.textBoxBoundaryR.Size = new System.Drawing.Size(44, 20);
            this.textBoxBoundaryR.TabIndex = 23;
            this.textBoxBoundaryR.Text = "0";
            // 
            // labelThreeb
            // 
            this.labelThreeb.AutoSize = true;
            this.labelThreeb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelThreeb.Location = new System.Drawing.Point(325, 304);
            this.labelThreeb.Name = "labelThreeb";
            this.labelThreeb.Size = new System.Drawing.Size(25, 13);
            this.labelThreeb.TabIndex = 22;
            this.labelThreeb.Text = "3b.";
            // 
            // buttonBoundariesOnly
            // 
            this.buttonBoundariesOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBoundariesOnly.Location = new System.Drawing.Point(355, 264);
            this.buttonBoundariesOnly.Name = "buttonBoundariesOnly";
            this.buttonBoundariesOnly.Size = new System.Drawing.Size(87, 53);
            this.buttonBoundariesOnly.TabIndex = 21;
            this.buttonBoundariesOnly.Text = "Boundaries Only";
            this.buttonBoundariesOnly.UseVisualStyleBackColor = true;
            this.buttonBoundariesOnly.Click += new System.EventHandler(this.buttonBoundariesOnly_Click);
            // 
            // buttonRecallPallet
            // 
            this.buttonRecallPallet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRecallPallet.Location = new System.Drawing.Point(98, 495);
            this.buttonRecallPallet.Name = "buttonRecallPallet";
            this.buttonRecallPallet.Size = new System.Drawing.Size(75, 41);
            this.buttonRecallPallet.TabIndex = 20;
            this.buttonRecallPallet.Text = "Recall Pallet";
            this.buttonRecallPallet.UseVisualStyleBackColor = true;
            this.buttonRecallPallet.Click += new System.EventHandler(this.buttonRecallPallet_Click);
            // 
            // buttonSavePallet
            // 
            this.buttonSavePallet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSavePallet.Location = new System.Drawing.Point(17, 495);
            this.buttonSavePallet.Name = "buttonSavePallet";
            this.buttonSavePallet.Size = new System.Drawing.Size(75, 41);
            this.buttonSavePallet.TabIndex = 19;
            this.buttonSavePallet.Text = "Save Pallet";
            this.buttonSavePallet.UseVisualStyleBackColor = true;
            this.buttonSavePallet.Click += new System.EventHandler(this.buttonSavePallet_Click);
            // 
            // buttonFindColourPallet
            // 
            this.buttonFindColourPallet.Location = new System.Drawing.Point(329, 466);
            this.buttonFindColourPallet.Name = "buttonFindColourPallet";
            this.buttonFindColourPallet.Size = new System.Drawing.Size(70, 23);
            this.buttonFindColourPallet.TabIndex = 18;
            this.buttonFindColourPallet.Text = "...";
            this.buttonFindColourPallet.UseVisualStyleBackColor = true;
            this.buttonFindColourPallet.Click += new System.EventHandler(this.buttonFindColourPallet_Click);
            // 
            // textBoxColourPallet
            // 
            this.textBoxColourPallet.Location = new System.Drawing.Point(17, 469);
            this.textBoxColourPallet.Name = "textBoxColourPallet";
            this.textBoxColourPallet.Size = new System.Drawing.Size(302, 20);
            this.textBoxColourPallet.TabIndex = 17;
            // 
            // labelFour
            // 
            this.labelFour.AutoSize = true;
            this.labelFour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFour.Location = new System.Drawing.Point(325, 378);
            this.labelFour.Name = "labelFour";
            this.labelFour.Size = new System.Drawing.Size(18, 13);
            this.labelFour.TabIndex = 16;
            this.labelFour.Text = "4.";
            // 
            // labelThreea
            // 
            this.labelThreea.AutoSize = true;
            this.labelThreea.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelThreea.Location = new System.Drawing.Point(327, 207);
            this.labelThreea.Name = "labelThreea";
            this.labelThreea.Size = new System.Drawing.Size(25, 13);
            this.labelThreea.TabIndex = 15;
            this.labelThreea.Text = "3a.";
            // 
            // labelTwo
            // 
            this.labelTwo.AutoSize = true;
            this.labelTwo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTwo.Location = new System.Drawing.Point(325, 104);
            this.labelTwo.Name = "labelTwo";
            this.labelTwo.Size = new System.Drawing.Size(18, 13);
            this.labelTwo.TabIndex = 14;
            this.labelTwo.Text = "2.";
            // 
            // labelOne
            // 
            this.labelOne.AutoSize = true;
            this.labelOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOne.Location = new System.Drawing.Point(325, 51);
            this.labelOne.Name = "labelOne";
            this.labelOne.Size = new System.Drawing.Size(18, 13);
            this.labelOne.TabIndex = 13;
            this.labelOne.Text = "1.";
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSelectAll.Location = new System.Drawing.Point(436, 83);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(75, 34);
            this.buttonSelectAll.TabIndex = 12;
            this.buttonSelectAll.Text = "Select All/None";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // buttonStopContourCreation
            // 
            this.buttonStopContourCreation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStopContourCreation.Location = new System.Drawing.Point(453, 196);
            this.buttonStopContourCreation.Name = "buttonStopContourCreation";
            this.buttonStopContourCreation.Size = new System.Drawing.Size(64, 24);
            this.buttonStopContourCreation.TabIndex = 11;
            this.buttonStopContourCreation.Text = "Stop";
            this.buttonStopContourCreation.UseVisualStyleBackColor = true;
            this.buttonStopContourCreation.Click += new System.EventHandler(this.buttonStopContourCreation_Click);
            // 
            // labelAddingBoundearies
            // 
            this.labelAddingBoundearies.AutoSize = true;
            this.labelAddingBoundearies.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAddingBoundearies.Location = new System.Drawing.Point(325, 236);
            this.labelAddingBoundearies.Name = "labelAddingBoundearies";
            this.labelAddingBoundearies.Size = new System.Drawing.Size(212, 13);
            this.labelAddingBoundearies.TabIndex = 10;
            this.labelAddingBoundearies.Text = "Creating boundaries , please wait ...";
            this.labelAddingBoundearies.Visible = false;
            // 
            // buttonColourFromPallet
            // 
            this.buttonColourFromPallet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonColourFromPallet.Location = new System.Drawing.Point(355, 342);
            this.buttonColourFromPallet.Name = "buttonColourFromPallet";
            this.buttonColourFromPallet.Size = new System.Drawing.Size(69, 49);
            this.buttonColourFromPallet.TabIndex = 7;
            this.buttonColourFromPallet.Text = "Colour From Pallet";
            this.buttonColourFromPallet.UseVisualStyleBackColor = true;
            this.buttonColourFromPallet.Click += new System.EventHandler(this.buttonColourFromPallet_Click);
            // 
            // buttonContoursOfSelectedColours
            // 
            this.buttonContoursOfSelectedColours.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonContoursOfSelectedColours.Location = new System.Drawing.Point(355, 160);
            this.buttonContoursOfSelectedColours.Name = "buttonContoursOfSelectedColours";
            this.buttonContoursOfSelectedColours.Size = new System.Drawing.Size(87, 60);
            this.buttonContoursOfSelectedColours.TabIndex = 8;
            this.buttonContoursOfSelectedColours.Text = "Add Boundaries";
            this.buttonContoursOfSelectedColours.UseVisualStyleBackColor = true;
            this.buttonContoursOfSelectedColours.Click += new System.EventHandler(this.buttonContoursOfSelectedColours_Click);
            // 
            // buttonPlotSelectedColours
            // 
            this.buttonPlotSelectedColours.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPlotSelectedColours.Location = new System.Drawing.Point(355, 69);
            this.buttonPlotSelectedColours.Name = "buttonPlotSelectedColours";
            this.buttonPlotSelectedColours.Size = new System.Drawing.Size(75, 48);
            this.buttonPlotSelectedColours.TabIndex = 7;
            this.buttonPlotSelectedColours.Text = "Plot selected colours";
            this.buttonPlotSelectedColours.UseVisualStyleBackColor = true;
            this.buttonPlotSelectedColours.Click += new System.EventHandler(this.buttonPlotSelectedColours_Click);
            // 
            // buttonFindColours
            // 
            this.buttonFindColours.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFindColours.Location = new System.Drawing.Point(355, 13);
            this.buttonFindColours.Name = "buttonFindColours";
            this.buttonFindColours.Size = new System.Drawing.Size(77, 50);
            this.buttonFindColours.TabIndex = 6;
            this.buttonFindColours.Text = "Find colours";
            this.buttonFindColours.UseVisualStyleBackColor = true;
            this.buttonFindColours.Click += new System.EventHandler(this.buttonFindColours_Click);
            // 
            // dataGridViewColoursFound
            // 
            this.dataGridViewColoursFound.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewColoursFound.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIndexNumber,
            this.ColumnFoundRed,
            this.ColumnFoundGreen,
            this.ColumnFoundBlue,
            this.ColumnSelected});
            this.dataGridViewColoursFound.Location = new System.Drawing.Point(17, 14);
            this.dataGridViewColoursFound.Name = "dataGridViewColoursFound";
            this.dataGridViewColoursFound.Size = new System.Drawing.Size(302, 432);
            this.dataGridViewColoursFound.TabIndex = 5;
            // 
            // ColumnIndexNumber
            // 
            this.ColumnIndexNumber.HeaderText = "Number";
            this.ColumnIndexNumber.Name = "ColumnIndexNumber";
            this.ColumnIndexNumber.Width = 50;
            // 
            // ColumnFoundRed
            // 
            this.ColumnFoundRed.HeaderText = "Red";
            this.ColumnFoundRed.Name = "ColumnFoundRed";
            this.ColumnFoundRed.Width = 50;
            // 
            // ColumnFoundGreen
            // 
            this.ColumnFoundGreen.HeaderText = "Green";
            this.ColumnFoundGreen.Name = "ColumnFoundGreen";
            this.ColumnFoundGreen.Width = 50;
            // 
            // ColumnFoundBlue
            // 
            this.ColumnFoundBlue.HeaderText = "Blue";
            this.ColumnFoundBlue.Name = "ColumnFoundBlue";
            this.ColumnFoundBlue.Width = 50;
            // 
            // ColumnSelected
            // 
            this.ColumnSelected.HeaderText = "Selected";
            this.ColumnSelected.Name = "ColumnSelected";
            this.ColumnSelected.Width = 50;
            // 
            // tabPageStaticAction2
            // 
            this.tabPageStaticAction2.Controls.Add(this.panelSelectedColours);
            this.tabPageStaticAction2.Controls.Add(this.panelImageContours2);
            this.tabPageStaticAction2.Location = new System.Drawing.Point(4, 22);
            this.tabPageStaticAction2.Name = "tabPageStaticAction2";
            this.tabPageStaticAction2.Size = new System.Drawing.Size(1001, 760);
            this.tabPageStaticAction2.TabIndex = 8;
            this.tabPageStaticAction2.Text = "Static Action 2";
            this.tabPageStaticAction2.UseVisualStyleBackColor = true;
            // 
            // panelSelectedColours
            // 
            this.panelSelectedColours.BackColor = System.Drawing.Color.Blue;
            this.panelSelectedColours.Controls.Add(this.panelSubstituteColours);
            this.panelSelectedColours.Controls.Add(this.panelPlotColoursHelper);
            this.panelSelectedColours.Controls.Add(this.dataGridViewSelectedColours);
            this.panelSelectedColours.Location = new System.Drawing.Point(596, 16);
            this.panelSelectedColours.Name = "panelSelectedColours";
            this.panelSelectedColours.Size = new System.Drawing.Size(354, 628);
            this.panelSelectedColours.TabIndex = 1;
            // 
            // panelPlotColoursHelper
            // 
            this.panelPlotColoursHelper.BackColor = System.Drawing.Color.LightBlue;
            this.panelPlotColoursHelper.Controls.Add(this.checkBoxToPlot);
            this.panelPlotColoursHelper.Controls.Add(this.checkBoxCompartmentalise);
            this.panelPlotColoursHelper.Controls.Add(this.textBoxRadix);
            this.panelPlotColoursHelper.Controls.Add(this.labelRadix);
            this.panelPlotColoursHelper.Location = new System.Drawing.Point(17, 367);
            this.panelPlotColoursHelper.Name = "panelPlotColoursHelper";
            this.panelPlotColoursHelper.Size = new System.Drawing.Size(295, 101);
            this.panelPlotColoursHelper.TabIndex = 6;
            // 
            // checkBoxToPlot
            // 
            this.checkBoxToPlot.AutoSize = true;
            this.checkBoxToPlot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxToPlot.Location = new System.Drawing.Point(13, 17);
            this.checkBoxToPlot.Name = "checkBoxToPlot";
            this.checkBoxToPlot.Size = new System.Drawing.Size(100, 17);
            this.checkBoxToPlot.TabIndex = 1;
            this.checkBoxToPlot.Text = "Plot selected";
            this.checkBoxToPlot.UseVisualStyleBackColor = true;
            // 
            // buttonSubstituteColours
            // 
            this.buttonSubstituteColours.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSubstituteColours.Location = new System.Drawing.Point(13, 45);
            this.buttonSubstituteColours.Name = "buttonSubstituteColours";
            this.buttonSubstituteColours.Size = new System.Drawing.Size(75, 40);
            this.buttonSubstituteColours.TabIndex = 5;
            this.buttonSubstituteColours.Text = "Substitute Colours";
            this.buttonSubstituteColours.UseVisualStyleBackColor = true;
            this.buttonSubstituteColours.Click += new System.EventHandler(this.buttonSubstituteColours_Click);
            // 
            // checkBoxCompartmentalise
            // 
            this.checkBoxCompartmentalise.AutoSize = true;
            this.checkBoxCompartmentalise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxCompartmentalise.Location = new System.Drawing.Point(13, 40);
            this.checkBoxCompartmentalise.Name = "checkBoxCompartmentalise";
            this.checkBoxCompartmentalise.Size = new System.Drawing.Size(125, 17);
            this.checkBoxCompartmentalise.TabIndex = 3;
            this.checkBoxCompartmentalise.Text = "Compartmentalise";
            this.checkBoxCompartmentalise.UseVisualStyleBackColor = true;
            // 
            // textBoxRadix
            // 
            this.textBoxRadix.Location = new System.Drawing.Point(190, 37);
            this.textBoxRadix.Name = "textBoxRadix";
            this.textBoxRadix.Size = new System.Drawing.Size(54, 20);
            this.textBoxRadix.TabIndex = 2;
            // 
            // labelRadix
            // 
            this.labelRadix.AutoSize = true;
            this.labelRadix.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRadix.Location = new System.Drawing.Point(141, 41);
            this.labelRadix.Name = "labelRadix";
            this.labelRadix.Size = new System.Drawing.Size(43, 13);
            this.labelRadix.TabIndex = 4;
            this.labelRadix.Text = "Radix:";
            // 
            // dataGridViewSelectedColours
            // 
            this.dataGridViewSelectedColours.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSelectedColours.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSelectedColourNumber,
            this.ColumnSelectedColourRed,
            this.ColumnSelectedColourGreen,
            this.ColumnSelectedColourBlue,
            this.ColumnSelectedColourSelected});
            this.dataGridViewSelectedColours.Location = new System.Drawing.Point(17, 18);
            this.dataGridViewSelectedColours.Name = "dataGridViewSelectedColours";
            this.dataGridViewSelectedColours.Size = new System.Drawing.Size(295, 328);
            this.dataGridViewSelectedColours.TabIndex = 0;
            // 
            // ColumnSelectedColourNumber
            // 
            this.ColumnSelectedColourNumber.HeaderText = "Number";
            this.ColumnSelectedColourNumber.Name = "ColumnSelectedColourNumber";
            this.ColumnSelectedColourNumber.Width = 50;
            // 
            // ColumnSelectedColourRed
            // 
            this.ColumnSelectedColourRed.HeaderText = "Red";
            this.ColumnSelectedColourRed.Name = "ColumnSelectedColourRed";
            this.ColumnSelectedColourRed.Width = 50;
            // 
            // ColumnSelectedColourGreen
            // 
            this.ColumnSelectedColourGreen.HeaderText = "Green";
            this.ColumnSelectedColourGreen.Name = "ColumnSelectedColourGreen";
            this.ColumnSelectedColourGreen.Width = 50;
            // 
            // ColumnSelectedColourBlue
            // 
            this.ColumnSelectedColourBlue.HeaderText = "Blue";
            this.ColumnSelectedColourBlue.Name = "ColumnSelectedColourBlue";
            this.ColumnSelectedColourBlue.Width = 50;
            // 
            // ColumnSelectedColourSelected
            // 
            this.ColumnSelectedColourSelected.HeaderText = "Selected";
            this.ColumnSelectedColourSelected.Name = "ColumnSelectedColourSelected";
            this.ColumnSelectedColourSelected.Width = 50;
            // 
            // panelImageContours2
            // 
            this.panelImageContours2.BackColor = System.Drawing.Color.Green;
            this.panelImageContours2.Controls.Add(this.panelStartingColourPanel);
            this.panelImageContours2.Controls.Add(this.labelAddingBoundaries2);
            this.panelImageContours2.Controls.Add(this.buttonStop2Creation);
            this.panelImageContours2.Controls.Add(this.buttonBoundariesOnly2);
            this.panelImageContours2.Controls.Add(this.labelStep3b_2);
            this.panelImageContours2.Controls.Add(this.buttonAddBoundaries);
            this.panelImageContours2.Controls.Add(this.labelStep3a_2);
            this.panelImageContours2.Controls.Add(this.buttonSelectedAllNone2);
            this.panelImageContours2.Controls.Add(this.buttonPlotSelectedColours2);
            this.panelImageContours2.Controls.Add(this.labelStep2_2);
            this.panelImageContours2.Controls.Add(this.buttonGetColours2);
            this.panelImageContours2.Controls.Add(this.labelStep1_2);
            this.panelImageContours2.Controls.Add(this.dataGridViewImageContours2);
            this.panelImageContours2.Location = new System.Drawing.Point(14, 16);
            this.panelImageContours2.Name = "panelImageContours2";
            this.panelImageContours2.Size = new System.Drawing.Size(560, 628);
            this.panelImageContours2.TabIndex = 0;
            // 
            // panelStartingColourPanel
            // 
            this.panelStartingColourPanel.BackColor = System.Drawing.Color.LightGreen;
            this.panelStartingColourPanel.Controls.Add(this.labelPalletName);
            this.panelStartingColourPanel.Controls.Add(this.buttonCreateSyntheticColours);
            this.panelStartingColourPanel.Controls.Add(this.textBoxPalletFileName);
            this.panelStartingColourPanel.Controls.Add(this.buttonSearchForPalette);
            this.panelStartingColourPanel.Controls.Add(this.buttonSavePallet2);
            this.panelStartingColourPanel.Controls.Add(this.buttonRecallPallet2);
            this.panelStartingColourPanel.Controls.Add(this.textBoxNumberOfColours2);
            this.panelStartingColourPanel.Location = new System.Drawing.Point(7, 401);
            this.panelStartingColourPanel.Name = "panelStartingColourPanel";
            this.panelStartingColourPanel.Size = new System.Drawing.Size(465, 100);
            this.panelStartingColourPanel.TabIndex = 21;
            // 
            // labelPalletName
            // 
            this.labelPalletName.AutoSize = true;
            this.labelPalletName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPalletName.Location = new System.Drawing.Point(3, 14);
            this.labelPalletName.Name = "labelPalletName";
            this.labelPalletName.Size = new System.Drawing.Size(75, 13);
            this.labelPalletName.TabIndex = 11;
            this.labelPalletName.Text = "PalletName:";
            // 
            // buttonCreateSyntheticColours
            // 
            this.buttonCreateSyntheticColours.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCreateSyntheticColours.Location = new System.Drawing.Point(173, 36);
            this.buttonCreateSyntheticColours.Name = "buttonCreateSyntheticColours";
            this.buttonCreateSyntheticColours.Size = new System.Drawing.Size(75, 49);
            this.buttonCreateSyntheticColours.TabIndex = 20;
            this.buttonCreateSyntheticColours.Text = "Create Synthetic Colours";
            this.buttonCreateSyntheticColours.UseVisualStyleBackColor = true;
            this.buttonCreateSyntheticColours.Click += new System.EventHandler(this.buttonCreateSyntheticColours_Click);
            // 
            // textBoxPalletFileName
            // 
            this.textBoxPalletFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPalletFileName.Location = new System.Drawing.Point(92, 14);
            this.textBoxPalletFileName.Name = "textBoxPalletFileName";
            this.textBoxPalletFileName.Size = new System.Drawing.Size(228, 20);
            this.textBoxPalletFileName.TabIndex = 12;
            // 
            // buttonSearchForPalette
            // 
            this.buttonSearchForPalette.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSearchForPalette.Location = new System.Drawing.Point(344, 14);
            this.buttonSearchForPalette.Name = "buttonSearchForPalette";
            this.buttonSearchForPalette.Size = new System.Drawing.Size(57, 20);
            this.buttonSearchForPalette.TabIndex = 13;
            this.buttonSearchForPalette.Text = "...";
            this.buttonSearchForPalette.UseVisualStyleBackColor = true;
            this.buttonSearchForPalette.Click += new System.EventHandler(this.buttonSearchForPalette_Click);
            // 
            // buttonSavePallet2
            // 
            this.buttonSavePallet2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSavePallet2.Location = new System.Drawing.Point(3, 45);
            this.buttonSavePallet2.Name = "buttonSavePallet2";
            this.buttonSavePallet2.Size = new System.Drawing.Size(75, 40);
            this.buttonSavePallet2.TabIndex = 14;
            this.buttonSavePallet2.Text = "Save Pallet";
            this.buttonSavePallet2.UseVisualStyleBackColor = true;
            this.buttonSavePallet2.Click += new System.EventHandler(this.buttonSavePallet2_Click);
            // 
            // buttonRecallPallet2
            // 
            this.buttonRecallPallet2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRecallPallet2.Location = new System.Drawing.Point(92, 45);
            this.buttonRecallPallet2.Name = "buttonRecallPallet2";
            this.buttonRecallPallet2.Size = new System.Drawing.Size(75, 40);
            this.buttonRecallPallet2.TabIndex = 15;
            this.buttonRecallPallet2.Text = "Recall Pallet";
            this.buttonRecallPallet2.UseVisualStyleBackColor = true;
            this.buttonRecallPallet2.Click += new System.EventHandler(this.buttonRecallPallet2_Click);
            // 
            // textBoxNumberOfColours2
            // 
            this.textBoxNumberOfColours2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxNumberOfColours2.Location = new System.Drawing.Point(254, 64);
            this.textBoxNumberOfColours2.Name = "textBoxNumberOfColours2";
            this.textBoxNumberOfColours2.Size = new System.Drawing.Size(33, 20);
            this.textBoxNumberOfColours2.TabIndex = 3;
            this.textBoxNumberOfColours2.Text = "30";
            // 
            // labelAddingBoundaries2
            // 
            this.labelAddingBoundaries2.AutoSize = true;
            this.labelAddingBoundaries2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAddingBoundaries2.Location = new System.Drawing.Point(339, 277);
            this.labelAddingBoundaries2.Name = "labelAddingBoundaries2";
            this.labelAddingBoundaries2.Size = new System.Drawing.Size(205, 13);
            this.labelAddingBoundaries2.TabIndex = 17;
            this.labelAddingBoundaries2.Text = "Adding boundaries - Please wait ...";
            this.labelAddingBoundaries2.Visible = false;
            // 
            // buttonStop2Creation
            // 
            this.buttonStop2Creation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStop2Creation.Location = new System.Drawing.Point(435, 216);
            this.buttonStop2Creation.Name = "buttonStop2Creation";
            this.buttonStop2Creation.Size = new System.Drawing.Size(46, 21);
            this.buttonStop2Creation.TabIndex = 16;
            this.buttonStop2Creation.Text = "Stop";
            this.buttonStop2Creation.UseVisualStyleBackColor = true;
            this.buttonStop2Creation.Click += new System.EventHandler(this.buttonStop2Creation_Click);
            // 
            // buttonBoundariesOnly2
            // 
            this.buttonBoundariesOnly2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBoundariesOnly2.Location = new System.Drawing.Point(342, 302);
            this.buttonBoundariesOnly2.Name = "buttonBoundariesOnly2";
            this.buttonBoundariesOnly2.Size = new System.Drawing.Size(87, 44);
            this.buttonBoundariesOnly2.TabIndex = 10;
            this.buttonBoundariesOnly2.Text = "Boundaries Only";
            this.buttonBoundariesOnly2.UseVisualStyleBackColor = true;
            this.buttonBoundariesOnly2.Click += new System.EventHandler(this.buttonBoundariesOnly2_Click);
            // 
            // labelStep3b_2
            // 
            this.labelStep3b_2.AutoSize = true;
            this.labelStep3b_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep3b_2.ForeColor = System.Drawing.Color.White;
            this.labelStep3b_2.Location = new System.Drawing.Point(311, 333);
            this.labelStep3b_2.Name = "labelStep3b_2";
            this.labelStep3b_2.Size = new System.Drawing.Size(25, 13);
            this.labelStep3b_2.TabIndex = 9;
            this.labelStep3b_2.Text = "3b.";
            // 
            // buttonAddBoundaries
            // 
            this.buttonAddBoundaries.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddBoundaries.Location = new System.Drawing.Point(342, 192);
            this.buttonAddBoundaries.Name = "buttonAddBoundaries";
            this.buttonAddBoundaries.Size = new System.Drawing.Size(87, 45);
            this.buttonAddBoundaries.TabIndex = 8;
            this.buttonAddBoundaries.Text = "Add Boundaries";
            this.buttonAddBoundaries.UseVisualStyleBackColor = true;
            this.buttonAddBoundaries.Click += new System.EventHandler(this.buttonAddBoundaries_Click);
            // 
            // labelStep3a_2
            // 
            this.labelStep3a_2.AutoSize = true;
            this.labelStep3a_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep3a_2.ForeColor = System.Drawing.Color.White;
            this.labelStep3a_2.Location = new System.Drawing.Point(311, 224);
            this.labelStep3a_2.Name = "labelStep3a_2";
            this.labelStep3a_2.Size = new System.Drawing.Size(25, 13);
            this.labelStep3a_2.TabIndex = 7;
            this.labelStep3a_2.Text = "3a.";
            // 
            // buttonSelectedAllNone2
            // 
            this.buttonSelectedAllNone2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSelectedAllNone2.Location = new System.Drawing.Point(423, 26);
            this.buttonSelectedAllNone2.Name = "buttonSelectedAllNone2";
            this.buttonSelectedAllNone2.Size = new System.Drawing.Size(75, 34);
            this.buttonSelectedAllNone2.TabIndex = 6;
            this.buttonSelectedAllNone2.Text = "Select All/None";
            this.buttonSelectedAllNone2.UseVisualStyleBackColor = true;
            this.buttonSelectedAllNone2.Click += new System.EventHandler(this.buttonSelectedAllNone2_Click);
            // 
            // buttonPlotSelectedColours2
            // 
            this.buttonPlotSelectedColours2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPlotSelectedColours2.Location = new System.Drawing.Point(342, 7);
            this.buttonPlotSelectedColours2.Name = "buttonPlotSelectedColours2";
            this.buttonPlotSelectedColours2.Size = new System.Drawing.Size(75, 53);
            this.buttonPlotSelectedColours2.TabIndex = 5;
            this.buttonPlotSelectedColours2.Text = "Plot Selected Colours";
            this.buttonPlotSelectedColours2.UseVisualStyleBackColor = true;
            this.buttonPlotSelectedColours2.Click += new System.EventHandler(this.buttonPlotSelectedColours2_Click);
            // 
            // labelStep2_2
            // 
            this.labelStep2_2.AutoSize = true;
            this.labelStep2_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep2_2.ForeColor = System.Drawing.Color.White;
            this.labelStep2_2.Location = new System.Drawing.Point(311, 119);
            this.labelStep2_2.Name = "labelStep2_2";
            this.labelStep2_2.Size = new System.Drawing.Size(18, 13);
            this.labelStep2_2.TabIndex = 4;
            this.labelStep2_2.Text = "2.";
            // 
            // buttonGetColours2
            // 
            this.buttonGetColours2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGetColours2.Location = new System.Drawing.Point(339, 82);
            this.buttonGetColours2.Name = "buttonGetColours2";
            this.buttonGetColours2.Size = new System.Drawing.Size(90, 50);
            this.buttonGetColours2.TabIndex = 2;
            this.buttonGetColours2.Text = "Get Colours From Image";
            this.buttonGetColours2.UseVisualStyleBackColor = true;
            this.buttonGetColours2.Click += new System.EventHandler(this.buttonGetColours2_Click);
            // 
            // labelStep1_2
            // 
            this.labelStep1_2.AutoSize = true;
            this.labelStep1_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep1_2.ForeColor = System.Drawing.Color.White;
            this.labelStep1_2.Location = new System.Drawing.Point(311, 47);
            this.labelStep1_2.Name = "labelStep1_2";
            this.labelStep1_2.Size = new System.Drawing.Size(18, 13);
            this.labelStep1_2.TabIndex = 1;
            this.labelStep1_2.Text = "1.";
            // 
            // dataGridViewImageContours2
            // 
            this.dataGridViewImageContours2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewImageContours2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Number2,
            this.Red2,
            this.Green2,
            this.Blue2,
            this.Selected2});
            this.dataGridViewImageContours2.Location = new System.Drawing.Point(7, 3);
            this.dataGridViewImageContours2.Name = "dataGridViewImageContours2";
            this.dataGridViewImageContours2.Size = new System.Drawing.Size(296, 392);
            this.dataGridViewImageContours2.TabIndex = 0;
            // 
            // Number2
            // 
            this.Number2.HeaderText = "Number";
            this.Number2.Name = "Number2";
            this.Number2.Width = 50;
            // 
            // Red2
            // 
            this.Red2.HeaderText = "Red";
            this.Red2.Name = "Red2";
            this.Red2.Width = 50;
            // 
            // Green2
            // 
            this.Green2.HeaderText = "Green";
            this.Green2.Name = "Green2";
            this.Green2.Width = 50;
            // 
            // Blue2
            // 
            this.Blue2.HeaderText = "Blue";
            this.Blue2.Name = "Blue2";
            this.Blue2.Width = 50;
            // 
            // Selected2
            // 
            this.Selected2.HeaderText = "Selected";
            this.Selected2.Name = "Selected2";
            this.Selected2.Width = 50;
            // 
            // tabPagePallet
            // 
            this.tabPagePallet.Controls.Add(this.panelPreperation);
            this.tabPagePallet.Controls.Add(this.panelFreeformPaint);
            this.tabPagePallet.Controls.Add(this.panelRectilinearPaint);
            this.tabPagePallet.Controls.Add(this.panelResize);
            this.tabPagePallet.Controls.Add(this.panelPallet);
            this.tabPagePallet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPagePallet.Location = new System.Drawing.Point(4, 22);
            this.tabPagePallet.Name = "tabPagePallet";
            this.tabPagePallet.Size = new System.Drawing.Size(1001, 760);
            this.tabPagePallet.TabIndex = 3;
            this.tabPagePallet.Text = "Pallet";
            this.tabPagePallet.UseVisualStyleBackColor = true;
            // 
            // panelPreperation
            // 
            this.panelPreperation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.panelPreperation.Controls.Add(this.buttonDisplayColour);
            this.panelPreperation.Controls.Add(this.textBoxClickPosY);
            this.panelPreperation.Controls.Add(this.textBoxClickPosX);
            this.panelPreperation.Controls.Add(this.textBoxTextToAdd);
            this.panelPreperation.Controls.Add(this.buttonStartDraw);
            this.panelPreperation.Controls.Add(this.buttonAddText);
            this.panelPreperation.Controls.Add(this.buttonEndDraw);
            this.panelPreperation.Controls.Add(this.labelClickPosition);
            this.panelPreperation.Controls.Add(this.labelBespokecolour);
            this.panelPreperation.Controls.Add(this.buttonAddBespokeColour);
            this.panelPreperation.Controls.Add(this.textBoxBespokeColourR);
            this.panelPreperation.Controls.Add(this.textBoxBespokeColourB);
            this.panelPreperation.Controls.Add(this.textBoxBespokeColourG);
            this.panelPreperation.Location = new System.Drawing.Point(254, 584);
            this.panelPreperation.Name = "panelPreperation";
            this.panelPreperation.Size = new System.Drawing.Size(364, 173);
            this.panelPreperation.TabIndex = 21;
            // 
            // buttonDisplayColour
            // 
            this.buttonDisplayColour.Location = new System.Drawing.Point(246, 124);
            this.buttonDisplayColour.Name = "buttonDisplayColour";
            this.buttonDisplayColour.Size = new System.Drawing.Size(75, 35);
            this.buttonDisplayColour.TabIndex = 23;
            this.buttonDisplayColour.Text = "Display Colour";
            this.buttonDisplayColour.UseVisualStyleBackColor = true;
            this.buttonDisplayColour.Click += new System.EventHandler(this.buttonDisplayColour_Click);
            // 
            // textBoxClickPosY
            // 
            this.textBoxClickPosY.Location = new System.Drawing.Point(170, 138);
            this.textBoxClickPosY.Name = "textBoxClickPosY";
            this.textBoxClickPosY.Size = new System.Drawing.Size(60, 20);
            this.textBoxClickPosY.TabIndex = 22;
            // 
            // textBoxClickPosX
            // 
            this.textBoxClickPosX.Location = new System.Drawing.Point(96, 138);
            this.textBoxClickPosX.Name = "textBoxClickPosX";
            this.textBoxClickPosX.Size = new System.Drawing.Size(62, 20);
            this.textBoxClickPosX.TabIndex = 21;
            // 
            // textBoxTextToAdd
            // 
            this.textBoxTextToAdd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.textBoxTextToAdd.Location = new System.Drawing.Point(246, 27);
            this.textBoxTextToAdd.Name = "textBoxTextToAdd";
            this.textBoxTextToAdd.Size = new System.Drawing.Size(75, 20);
            this.textBoxTextToAdd.TabIndex = 20;
            // 
            // buttonStartDraw
            // 
            this.buttonStartDraw.Location = new System.Drawing.Point(3, 3);
            this.buttonStartDraw.Name = "buttonStartDraw";
            this.buttonStartDraw.Size = new System.Drawing.Size(75, 45);
            this.buttonStartDraw.TabIndex = 0;
            this.buttonStartDraw.Text = "Start Select";
            this.buttonStartDraw.UseVisualStyleBackColor = true;
            this.buttonStartDraw.Click += new System.EventHandler(this.buttonStartDraw_Click);
            // 
            // buttonAddText
            // 
            this.buttonAddText.Location = new System.Drawing.Point(170, 5);
            this.buttonAddText.Name = "buttonAddText";
            this.buttonAddText.Size = new System.Drawing.Size(60, 43);
            this.buttonAddText.TabIndex = 19;
            this.buttonAddText.Text = "Add Text:";
            this.buttonAddText.UseVisualStyleBackColor = true;
            this.buttonAddText.Click += new System.EventHandler(this.buttonAddText_Click);
            // 
            // buttonEndDraw
            // 
            this.buttonEndDraw.Location = new System.Drawing.Point(84, 4);
            this.buttonEndDraw.Name = "buttonEndDraw";
            this.buttonEndDraw.Size = new System.Drawing.Size(74, 43);
            this.buttonEndDraw.TabIndex = 1;
            this.buttonEndDraw.Text = "End Select";
            this.buttonEndDraw.UseVisualStyleBackColor = true;
            this.buttonEndDraw.Click += new System.EventHandler(this.buttonEndDraw_Click);
            // 
            // labelClickPosition
            // 
            this.labelClickPosition.AutoSize = true;
            this.labelClickPosition.Location = new System.Drawing.Point(3, 141);
            this.labelClickPosition.Name = "labelClickPosition";
            this.labelClickPosition.Size = new System.Drawing.Size(87, 13);
            this.labelClickPosition.TabIndex = 14;
            this.labelClickPosition.Text = "Click position:";
            // 
            // labelBespokecolour
            // 
            this.labelBespokecolour.AutoSize = true;
            this.labelBespokecolour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBespokecolour.Location = new System.Drawing.Point(3, 102);
            this.labelBespokecolour.Name = "labelBespokecolour";
            this.labelBespokecolour.Size = new System.Drawing.Size(47, 13);
            this.labelBespokecolour.TabIndex = 3;
            this.labelBespokecolour.Text = "Colour:";
            // 
            // buttonAddBespokeColour
            // 
            this.buttonAddBespokeColour.Location = new System.Drawing.Point(246, 80);
            this.buttonAddBespokeColour.Name = "buttonAddBespokeColour";
            this.buttonAddBespokeColour.Size = new System.Drawing.Size(91, 35);
            this.buttonAddBespokeColour.TabIndex = 10;
            this.buttonAddBespokeColour.Text = "Add Bespoke Colour";
            this.buttonAddBespokeColour.UseVisualStyleBackColor = true;
            this.buttonAddBespokeColour.Click += new System.EventHandler(this.buttonAddBespokeColour_Click);
            // 
            // textBoxBespokeColourR
            // 
            this.textBoxBespokeColourR.Location = new System.Drawing.Point(67, 95);
            this.textBoxBespokeColourR.Name = "textBoxBespokeColourR";
            this.textBoxBespokeColourR.Size = new System.Drawing.Size(44, 20);
            this.textBoxBespokeColourR.TabIndex = 4;
            this.textBoxBespokeColourR.Text = "0";
            // 
            // textBoxBespokeColourB
            // 
            this.textBoxBespokeColourB.Location = new System.Drawing.Point(186, 95);
            this.textBoxBespokeColourB.Name = "textBoxBespokeColourB";
            this.textBoxBespokeColourB.Size = new System.Drawing.Size(44, 20);
            this.textBoxBespokeColourB.TabIndex = 6;
            this.textBoxBespokeColourB.Text = "0";
            // 
            // textBoxBespokeColourG
            // 
            this.textBoxBespokeColourG.Location = new System.Drawing.Point(126, 95);
            this.textBoxBespokeColourG.Name = "textBoxBespokeColourG";
            this.textBoxBespokeColourG.Size = new System.Drawing.Size(42, 20);
            this.textBoxBespokeColourG.TabIndex = 5;
            this.textBoxBespokeColourG.Text = "0";
            // 
            // panelFreeformPaint
            // 
            this.panelFreeformPaint.BackColor = System.Drawing.Color.Green;
            this.panelFreeformPaint.Controls.Add(this.labelRegionSize);
            this.panelFreeformPaint.Controls.Add(this.labelOrphanCriteria);
            this.panelFreeformPaint.Controls.Add(this.comboBoxOrphanCriteria);
            this.panelFreeformPaint.Controls.Add(this.checkBoxOuterBorder);
            this.panelFreeformPaint.Controls.Add(this.buttonRemoveNarrowBoundaries);
            this.panelFreeformPaint.Controls.Add(this.buttonAddColourNumbers);
            this.panelFreeformPaint.Controls.Add(this.checkBoxUseRegionColour);
            this.panelFreeformPaint.Controls.Add(this.comboBoxSmoothingLevel);
            this.panelFreeformPaint.Controls.Add(this.labelSmoothingLevel);
            this.panelFreeformPaint.Controls.Add(this.buttonCreateNewRegionsFromCurvyBoundaries);
            this.panelFreeformPaint.Controls.Add(this.buttonDisplayUsingRegions);
            this.panelFreeformPaint.Controls.Add(this.comboBoxOrphanSize);
            this.panelFreeformPaint.Controls.Add(this.buttonDrawAllRegionBoundaries);
            this.panelFreeformPaint.Controls.Add(this.checkBoxFillRegion);
            this.panelFreeformPaint.Controls.Add(this.comboBoxStartDirectionForBoundary);
            this.panelFreeformPaint.Controls.Add(this.labelStartDirectionForBoundary);
            this.panelFreeformPaint.Controls.Add(this.buttonRemoveOrphans);
            this.panelFreeformPaint.Controls.Add(this.buttonDrawRegionBoundary);
            this.panelFreeformPaint.Location = new System.Drawing.Point(632, 398);
            this.panelFreeformPaint.Name = "panelFreeformPaint";
            this.panelFreeformPaint.Size = new System.Drawing.Size(366, 349);
            this.panelFreeformPaint.TabIndex = 18;
            // 
            // labelRegionSize
            // 
            this.labelRegionSize.AutoSize = true;
            this.labelRegionSize.Location = new System.Drawing.Point(266, 49);
            this.labelRegionSize.Name = "labelRegionSize";
            this.labelRegionSize.Size = new System.Drawing.Size(79, 13);
            this.labelRegionSize.TabIndex = 28;
            this.labelRegionSize.Text = "Region Size:";
            // 
            // labelOrphanCriteria
            // 
            this.labelOrphanCriteria.AutoSize = true;
            this.labelOrphanCriteria.Location = new System.Drawing.Point(266, 9);
            this.labelOrphanCriteria.Name = "labelOrphanCriteria";
            this.labelOrphanCriteria.Size = new System.Drawing.Size(51, 13);
            this.labelOrphanCriteria.TabIndex = 27;
            this.labelOrphanCriteria.Text = "Criteria:";
            // 
            // comboBoxOrphanCriteria
            // 
            this.comboBoxOrphanCriteria.FormattingEnabled = true;
            this.comboBoxOrphanCriteria.Items.AddRange(new object[] {
            "Same",
            "Different"});
            this.comboBoxOrphanCriteria.Location = new System.Drawing.Point(266, 25);
            this.comboBoxOrphanCriteria.Name = "comboBoxOrphanCriteria";
            this.comboBoxOrphanCriteria.Size = new System.Drawing.Size(61, 21);
            this.comboBoxOrphanCriteria.TabIndex = 26;
            this.comboBoxOrphanCriteria.Text = "Same";
            // 
            // checkBoxOuterBorder
            // 
            this.checkBoxOuterBorder.AutoSize = true;
            this.checkBoxOuterBorder.Location = new System.Drawing.Point(89, 73);
            this.checkBoxOuterBorder.Name = "checkBoxOuterBorder";
            this.checkBoxOuterBorder.Size = new System.Drawing.Size(98, 17);
            this.checkBoxOuterBorder.TabIndex = 21;
            this.checkBoxOuterBorder.Text = "Outer Border";
            this.checkBoxOuterBorder.UseVisualStyleBackColor = true;
            // 
            // buttonRemoveNarrowBoundaries
            // 
            this.buttonRemoveNarrowBoundaries.Location = new System.Drawing.Point(253, 144);
            this.buttonRemoveNarrowBoundaries.Name = "buttonRemoveNarrowBoundaries";
            this.buttonRemoveNarrowBoundaries.Size = new System.Drawing.Size(86, 53);
            this.buttonRemoveNarrowBoundaries.TabIndex = 20;
            this.buttonRemoveNarrowBoundaries.Text = "Remove Narrow Boundaries";
            this.buttonRemoveNarrowBoundaries.UseVisualStyleBackColor = true;
            this.buttonRemoveNarrowBoundaries.Click += new System.EventHandler(this.buttonRemoveNarrowBoundaries_Click);
            // 
            // buttonAddColourNumbers
            // 
            this.buttonAddColourNumbers.Location = new System.Drawing.Point(192, 272);
            this.buttonAddColourNumbers.Name = "buttonAddColourNumbers";
            this.buttonAddColourNumbers.Size = new System.Drawing.Size(75, 56);
            this.buttonAddColourNumbers.TabIndex = 19;
            this.buttonAddColourNumbers.Text = "Add Colour Numbers";
            this.buttonAddColourNumbers.UseVisualStyleBackColor = true;
            this.buttonAddColourNumbers.Click += new System.EventHandler(this.buttonAddColourNumbers_Click);
            // 
            // checkBoxUseRegionColour
            // 
            this.checkBoxUseRegionColour.AutoSize = true;
            this.checkBoxUseRegionColour.Location = new System.Drawing.Point(102, 176);
            this.checkBoxUseRegionColour.Name = "checkBoxUseRegionColour";
            this.checkBoxUseRegionColour.Size = new System.Drawing.Size(126, 17);
            this.checkBoxUseRegionColour.TabIndex = 17;
            this.checkBoxUseRegionColour.Text = "Use region colour";
            this.checkBoxUseRegionColour.UseVisualStyleBackColor = true;
            // 
            // comboBoxSmoothingLevel
            // 
            this.comboBoxSmoothingLevel.FormattingEnabled = true;
            this.comboBoxSmoothingLevel.Items.AddRange(new object[] {
            "0",
            "1"});
            this.comboBoxSmoothingLevel.Location = new System.Drawing.Point(206, 144);
            this.comboBoxSmoothingLevel.Name = "comboBoxSmoothingLevel";
            this.comboBoxSmoothingLevel.Size = new System.Drawing.Size(43, 21);
            this.comboBoxSmoothingLevel.TabIndex = 16;
            this.comboBoxSmoothingLevel.Text = "0";
            // 
            // labelSmoothingLevel
            // 
            this.labelSmoothingLevel.AutoSize = true;
            this.labelSmoothingLevel.Location = new System.Drawing.Point(99, 152);
            this.labelSmoothingLevel.Name = "labelSmoothingLevel";
            this.labelSmoothingLevel.Size = new System.Drawing.Size(101, 13);
            this.labelSmoothingLevel.TabIndex = 15;
            this.labelSmoothingLevel.Text = "Smoothing level:";
            // 
            // buttonCreateNewRegionsFromCurvyBoundaries
            // 
            this.buttonCreateNewRegionsFromCurvyBoundaries.Location = new System.Drawing.Point(22, 266);
            this.buttonCreateNewRegionsFromCurvyBoundaries.Name = "buttonCreateNewRegionsFromCurvyBoundaries";
            this.buttonCreateNewRegionsFromCurvyBoundaries.Size = new System.Drawing.Size(83, 62);
            this.buttonCreateNewRegionsFromCurvyBoundaries.TabIndex = 14;
            this.buttonCreateNewRegionsFromCurvyBoundaries.Text = "Create Regions From Boundaries";
            this.buttonCreateNewRegionsFromCurvyBoundaries.UseVisualStyleBackColor = true;
            this.buttonCreateNewRegionsFromCurvyBoundaries.Click += new System.EventHandler(this.buttonCreateNewRegionsFromCurvyBoundaries_Click);
            // 
            // buttonDisplayUsingRegions
            // 
            this.buttonDisplayUsingRegions.Location = new System.Drawing.Point(111, 273);
            this.buttonDisplayUsingRegions.Name = "buttonDisplayUsingRegions";
            this.buttonDisplayUsingRegions.Size = new System.Drawing.Size(75, 57);
            this.buttonDisplayUsingRegions.TabIndex = 13;
            this.buttonDisplayUsingRegions.Text = "Display Using Regions";
            this.buttonDisplayUsingRegions.UseVisualStyleBackColor = true;
            this.buttonDisplayUsingRegions.Click += new System.EventHandler(this.buttonDisplayUsingRegions_Click);
            // 
            // comboBoxOrphanSize
            // 
            this.comboBoxOrphanSize.FormattingEnabled = true;
            this.comboBoxOrphanSize.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.comboBoxOrphanSize.Location = new System.Drawing.Point(269, 66);
            this.comboBoxOrphanSize.Name = "comboBoxOrphanSize";
            this.comboBoxOrphanSize.Size = new System.Drawing.Size(61, 21);
            this.comboBoxOrphanSize.TabIndex = 10;
            this.comboBoxOrphanSize.Text = "1";
            // 
            // buttonDrawAllRegionBoundaries
            // 
            this.buttonDrawAllRegionBoundaries.Location = new System.Drawing.Point(10, 142);
            this.buttonDrawAllRegionBoundaries.Name = "buttonDrawAllRegionBoundaries";
            this.buttonDrawAllRegionBoundaries.Size = new System.Drawing.Size(83, 51);
            this.buttonDrawAllRegionBoundaries.TabIndex = 9;
            this.buttonDrawAllRegionBoundaries.Text = "Draw All Boundaries";
            this.buttonDrawAllRegionBoundaries.UseVisualStyleBackColor = true;
            this.buttonDrawAllRegionBoundaries.Click += new System.EventHandler(this.buttonDrawAllRegionBoundaries_Click);
            // 
            // checkBoxFillRegion
            // 
            this.checkBoxFillRegion.AutoSize = true;
            this.checkBoxFillRegion.Location = new System.Drawing.Point(89, 52);
            this.checkBoxFillRegion.Name = "checkBoxFillRegion";
            this.checkBoxFillRegion.Size = new System.Drawing.Size(86, 17);
            this.checkBoxFillRegion.TabIndex = 8;
            this.checkBoxFillRegion.Text = "Fill Region";
            this.checkBoxFillRegion.UseVisualStyleBackColor = true;
            // 
            // comboBoxStartDirectionForBoundary
            // 
            this.comboBoxStartDirectionForBoundary.FormattingEnabled = true;
            this.comboBoxStartDirectionForBoundary.Items.AddRange(new object[] {
            "Right",
            "Down",
            "Up",
            "Left"});
            this.comboBoxStartDirectionForBoundary.Location = new System.Drawing.Point(89, 25);
            this.comboBoxStartDirectionForBoundary.Name = "comboBoxStartDirectionForBoundary";
            this.comboBoxStartDirectionForBoundary.Size = new System.Drawing.Size(90, 21);
            this.comboBoxStartDirectionForBoundary.TabIndex = 5;
            this.comboBoxStartDirectionForBoundary.Text = "Right";
            // 
            // labelStartDirectionForBoundary
            // 
            this.labelStartDirectionForBoundary.AutoSize = true;
            this.labelStartDirectionForBoundary.Location = new System.Drawing.Point(86, 9);
            this.labelStartDirectionForBoundary.Name = "labelStartDirectionForBoundary";
            this.labelStartDirectionForBoundary.Size = new System.Drawing.Size(93, 13);
            this.labelStartDirectionForBoundary.TabIndex = 4;
            this.labelStartDirectionForBoundary.Text = "Start Direction:";
            // 
            // buttonRemoveOrphans
            // 
            this.buttonRemoveOrphans.Location = new System.Drawing.Point(185, 9);
            this.buttonRemoveOrphans.Name = "buttonRemoveOrphans";
            this.buttonRemoveOrphans.Size = new System.Drawing.Size(75, 78);
            this.buttonRemoveOrphans.TabIndex = 3;
            this.buttonRemoveOrphans.Text = "Remove Orphans";
            this.buttonRemoveOrphans.UseVisualStyleBackColor = true;
            this.buttonRemoveOrphans.Click += new System.EventHandler(this.buttonRemoveOrphans_Click);
            // 
            // buttonDrawRegionBoundary
            // 
            this.buttonDrawRegionBoundary.Location = new System.Drawing.Point(8, 9);
            this.buttonDrawRegionBoundary.Name = "buttonDrawRegionBoundary";
            this.buttonDrawRegionBoundary.Size = new System.Drawing.Size(75, 81);
            this.buttonDrawRegionBoundary.TabIndex = 2;
            this.buttonDrawRegionBoundary.Text = "Draw Region Boundary";
            this.buttonDrawRegionBoundary.UseVisualStyleBackColor = true;
            this.buttonDrawRegionBoundary.Click += new System.EventHandler(this.buttonDrawRegionBoundary_Click);
            // 
            // panelRectilinearPaint
            // 
            this.panelRectilinearPaint.BackColor = System.Drawing.Color.Lime;
            this.panelRectilinearPaint.Controls.Add(this.dataGridViewBespokeColouring);
            this.panelRectilinearPaint.Controls.Add(this.textBoxBespokePalletFile);
            this.panelRectilinearPaint.Controls.Add(this.buttonBespokePalletFileSelect);
            this.panelRectilinearPaint.Controls.Add(this.buttonSaveBespokePalette);
            this.panelRectilinearPaint.Controls.Add(this.buttonRecallBespokePalette);
            this.panelRectilinearPaint.Controls.Add(this.labelBespokePaletteName);
            this.panelRectilinearPaint.Location = new System.Drawing.Point(642, 15);
            this.panelRectilinearPaint.Name = "panelRectilinearPaint";
            this.panelRectilinearPaint.Size = new System.Drawing.Size(342, 316);
            this.panelRectilinearPaint.TabIndex = 17;
            // 
            // dataGridViewBespokeColouring
            // 
            this.dataGridViewBespokeColouring.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewBespokeColouring.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBespokeColouring.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnBespokeColourIndex,
            this.ColumnBospokeColorXStart,
            this.ColumnBespokeColourXEnd,
            this.ColumnBespokeColourYStart,
            this.ColumnBespokeColourYEnd,
            this.ColumnBespokeColourSelect});
            this.dataGridViewBespokeColouring.Location = new System.Drawing.Point(8, 7);
            this.dataGridViewBespokeColouring.Name = "dataGridViewBespokeColouring";
            this.dataGridViewBespokeColouring.Size = new System.Drawing.Size(303, 190);
            this.dataGridViewBespokeColouring.TabIndex = 2;
            // 
            // ColumnBespokeColourIndex
            // 
            this.ColumnBespokeColourIndex.HeaderText = "Number";
            this.ColumnBespokeColourIndex.Name = "ColumnBespokeColourIndex";
            this.ColumnBespokeColourIndex.Width = 60;
            // 
            // ColumnBospokeColorXStart
            // 
            this.ColumnBospokeColorXStart.HeaderText = "X Start";
            this.ColumnBospokeColorXStart.Name = "ColumnBospokeColorXStart";
            this.ColumnBospokeColorXStart.Width = 40;
            // 
            // ColumnBespokeColourXEnd
            // 
            this.ColumnBespokeColourXEnd.HeaderText = "X End";
            this.ColumnBespokeColourXEnd.Name = "ColumnBespokeColourXEnd";
            this.ColumnBespokeColourXEnd.Width = 40;
            // 
            // ColumnBespokeColourYStart
            // 
            this.ColumnBespokeColourYStart.HeaderText = "Y Start";
            this.ColumnBespokeColourYStart.Name = "ColumnBespokeColourYStart";
            this.ColumnBespokeColourYStart.Width = 40;
            // 
            // ColumnBespokeColourYEnd
            // 
            this.ColumnBespokeColourYEnd.HeaderText = "Y End";
            this.ColumnBespokeColourYEnd.Name = "ColumnBespokeColourYEnd";
            this.ColumnBespokeColourYEnd.Width = 40;
            // 
            // ColumnBespokeColourSelect
            // 
            this.ColumnBespokeColourSelect.HeaderText = "Select";
            this.ColumnBespokeColourSelect.Name = "ColumnBespokeColourSelect";
            this.ColumnBespokeColourSelect.Width = 40;
            // 
            // textBoxBespokePalletFile
            // 
            this.textBoxBespokePalletFile.Location = new System.Drawing.Point(8, 273);
            this.textBoxBespokePalletFile.Name = "textBoxBespokePalletFile";
            this.textBoxBespokePalletFile.Size = new System.Drawing.Size(271, 20);
            this.textBoxBespokePalletFile.TabIndex = 8;
            // 
            // buttonBespokePalletFileSelect
            // 
            this.buttonBespokePalletFileSelect.Location = new System.Drawing.Point(285, 271);
            this.buttonBespokePalletFileSelect.Name = "buttonBespokePalletFileSelect";
            this.buttonBespokePalletFileSelect.Size = new System.Drawing.Size(47, 23);
            this.buttonBespokePalletFileSelect.TabIndex = 9;
            this.buttonBespokePalletFileSelect.Text = "...";
            this.buttonBespokePalletFileSelect.UseVisualStyleBackColor = true;
            this.buttonBespokePalletFileSelect.Click += new System.EventHandler(this.buttonBespokePalletFileSelect_Click);
            // 
            // buttonSaveBespokePalette
            // 
            this.buttonSaveBespokePalette.Location = new System.Drawing.Point(8, 230);
            this.buttonSaveBespokePalette.Name = "buttonSaveBespokePalette";
            this.buttonSaveBespokePalette.Size = new System.Drawing.Size(75, 37);
            this.buttonSaveBespokePalette.TabIndex = 11;
            this.buttonSaveBespokePalette.Text = "Save Palette";
            this.buttonSaveBespokePalette.UseVisualStyleBackColor = true;
            this.buttonSaveBespokePalette.Click += new System.EventHandler(this.buttonSaveBespokePalette_Click);
            // 
            // buttonRecallBespokePalette
            // 
            this.buttonRecallBespokePalette.Location = new System.Drawing.Point(101, 230);
            this.buttonRecallBespokePalette.Name = "buttonRecallBespokePalette";
            this.buttonRecallBespokePalette.Size = new System.Drawing.Size(75, 37);
            this.buttonRecallBespokePalette.TabIndex = 12;
            this.buttonRecallBespokePalette.Text = "Recall Palette";
            this.buttonRecallBespokePalette.UseVisualStyleBackColor = true;
            this.buttonRecallBespokePalette.Click += new System.EventHandler(this.buttonRecallBespokePalette_Click);
            // 
            // labelBespokePaletteName
            // 
            this.labelBespokePaletteName.AutoSize = true;
            this.labelBespokePaletteName.Location = new System.Drawing.Point(5, 214);
            this.labelBespokePaletteName.Name = "labelBespokePaletteName";
            this.labelBespokePaletteName.Size = new System.Drawing.Size(125, 13);
            this.labelBespokePaletteName.TabIndex = 7;
            this.labelBespokePaletteName.Text = "Bespoke Palette file:";
            // 
            // panelResize
            // 
            this.panelResize.BackColor = System.Drawing.Color.LightBlue;
            this.panelResize.Controls.Add(this.buttonSave);
            this.panelResize.Controls.Add(this.buttonResize);
            this.panelResize.Controls.Add(this.textBoxImageHeight);
            this.panelResize.Controls.Add(this.labelHeight);
            this.panelResize.Controls.Add(this.textBoxImageWidth);
            this.panelResize.Controls.Add(this.labelWidth);
            this.panelResize.Location = new System.Drawing.Point(17, 609);
            this.panelResize.Name = "panelResize";
            this.panelResize.Size = new System.Drawing.Size(227, 118);
            this.panelResize.TabIndex = 1;
            // 
            // buttonSave
            // 
            this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSave.Location = new System.Drawing.Point(97, 71);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(68, 31);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonResize
            // 
            this.buttonResize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonResize.Location = new System.Drawing.Point(16, 71);
            this.buttonResize.Name = "buttonResize";
            this.buttonResize.Size = new System.Drawing.Size(75, 33);
            this.buttonResize.TabIndex = 4;
            this.buttonResize.Text = "Resize";
            this.buttonResize.UseVisualStyleBackColor = true;
            this.buttonResize.Click += new System.EventHandler(this.buttonResize_Click);
            // 
            // textBoxImageHeight
            // 
            this.textBoxImageHeight.Location = new System.Drawing.Point(128, 46);
            this.textBoxImageHeight.Name = "textBoxImageHeight";
            this.textBoxImageHeight.Size = new System.Drawing.Size(79, 20);
            this.textBoxImageHeight.TabIndex = 3;
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeight.Location = new System.Drawing.Point(13, 46);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(92, 13);
            this.labelHeight.TabIndex = 2;
            this.labelHeight.Text = "Height (pixels):";
            // 
            // textBoxImageWidth
            // 
            this.textBoxImageWidth.Location = new System.Drawing.Point(128, 9);
            this.textBoxImageWidth.Name = "textBoxImageWidth";
            this.textBoxImageWidth.Size = new System.Drawing.Size(79, 20);
            this.textBoxImageWidth.TabIndex = 1;
            // 
            // labelWidth
            // 
            this.labelWidth.AutoSize = true;
            this.labelWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWidth.Location = new System.Drawing.Point(13, 12);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(88, 13);
            this.labelWidth.TabIndex = 0;
            this.labelWidth.Text = "Width (pixels):";
            // 
            // panelPallet
            // 
            this.panelPallet.AutoScroll = true;
            this.panelPallet.BackColor = System.Drawing.Color.Transparent;
            this.panelPallet.Controls.Add(this.pictureBoxPallet);
            this.panelPallet.Location = new System.Drawing.Point(3, 3);
            this.panelPallet.Name = "panelPallet";
            this.panelPallet.Size = new System.Drawing.Size(618, 578);
            this.panelPallet.TabIndex = 0;
            // 
            // pictureBoxPallet
            // 
            this.pictureBoxPallet.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxPallet.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxPallet.Name = "pictureBoxPallet";
            this.pictureBoxPallet.Size = new System.Drawing.Size(612, 572);
            this.pictureBoxPallet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPallet.TabIndex = 0;
            this.pictureBoxPallet.TabStop = false;
            this.pictureBoxPallet.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxPallet_Paint);
            this.pictureBoxPallet.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxPallet_MouseDoubleClick);
            this.pictureBoxPallet.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxPallet_MouseDown);
            this.pictureBoxPallet.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxPallet_MouseMove);
            this.pictureBoxPallet.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxPallet_MouseUp);
            // 
            // tabPageImageEditor
            // 
            this.tabPageImageEditor.Controls.Add(this.panelOrphans);
            this.tabPageImageEditor.Controls.Add(this.panelPalletImageEditor);
            this.tabPageImageEditor.Location = new System.Drawing.Point(4, 22);
            this.tabPageImageEditor.Name = "tabPageImageEditor";
            this.tabPageImageEditor.Size = new System.Drawing.Size(1001, 760);
            this.tabPageImageEditor.TabIndex = 9;
            this.tabPageImageEditor.Text = "Image Editor";
            this.tabPageImageEditor.UseVisualStyleBackColor = true;
            // 
            // panelOrphans
            // 
            this.panelOrphans.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.panelOrphans.Controls.Add(this.textBoxAverageCellSize1);
            this.panelOrphans.Controls.Add(this.labelAverageCellSize);
            this.panelOrphans.Controls.Add(this.textBoxNumberOfIterations1);
            this.panelOrphans.Controls.Add(this.labelIterations);
            this.panelOrphans.Controls.Add(this.buttonFieldsDisplay_1);
            this.panelOrphans.Controls.Add(this.buttonCalculateRegionFields);
            this.panelOrphans.ForeColor = System.Drawing.Color.White;
            this.panelOrphans.Location = new System.Drawing.Point(629, 3);
            this.panelOrphans.Name = "panelOrphans";
            this.panelOrphans.Size = new System.Drawing.Size(366, 257);
            this.panelOrphans.TabIndex = 1;
            // 
            // textBoxAverageCellSize1
            // 
            this.textBoxAverageCellSize1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAverageCellSize1.Location = new System.Drawing.Point(235, 60);
            this.textBoxAverageCellSize1.Name = "textBoxAverageCellSize1";
            this.textBoxAverageCellSize1.Size = new System.Drawing.Size(49, 20);
            this.textBoxAverageCellSize1.TabIndex = 17;
            this.textBoxAverageCellSize1.Text = "4";
            // 
            // labelAverageCellSize
            // 
            this.labelAverageCellSize.AutoSize = true;
            this.labelAverageCellSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAverageCellSize.ForeColor = System.Drawing.Color.Black;
            this.labelAverageCellSize.Location = new System.Drawing.Point(165, 67);
            this.labelAverageCellSize.Name = "labelAverageCellSize";
            this.labelAverageCellSize.Size = new System.Drawing.Size(60, 13);
            this.labelAverageCellSize.TabIndex = 16;
            this.labelAverageCellSize.Text = "Cell Size:";
            // 
            // textBoxNumberOfIterations1
            // 
            this.textBoxNumberOfIterations1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxNumberOfIterations1.Location = new System.Drawing.Point(235, 88);
            this.textBoxNumberOfIterations1.Name = "textBoxNumberOfIterations1";
            this.textBoxNumberOfIterations1.Size = new System.Drawing.Size(49, 20);
            this.textBoxNumberOfIterations1.TabIndex = 15;
            this.textBoxNumberOfIterations1.Text = "2";
            // 
            // labelIterations
            // 
            this.labelIterations.AutoSize = true;
            this.labelIterations.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIterations.ForeColor = System.Drawing.Color.Black;
            this.labelIterations.Location = new System.Drawing.Point(165, 95);
            this.labelIterations.Name = "labelIterations";
            this.labelIterations.Size = new System.Drawing.Size(64, 13);
            this.labelIterations.TabIndex = 14;
            this.labelIterations.Text = "Iterations:";
            // 
            // buttonFieldsDisplay_1
            // 
            this.buttonFieldsDisplay_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFieldsDisplay_1.ForeColor = System.Drawing.Color.Black;
            this.buttonFieldsDisplay_1.Location = new System.Drawing.Point(84, 57);
            this.buttonFieldsDisplay_1.Name = "buttonFieldsDisplay_1";
            this.buttonFieldsDisplay_1.Size = new System.Drawing.Size(75, 51);
            this.buttonFieldsDisplay_1.TabIndex = 13;
            this.buttonFieldsDisplay_1.Text = "Method 1: Display";
            this.buttonFieldsDisplay_1.UseVisualStyleBackColor = true;
            this.buttonFieldsDisplay_1.Click += new System.EventHandler(this.buttonFieldsDisplay_1_Click);
            // 
            // buttonCalculateRegionFields
            // 
            this.buttonCalculateRegionFields.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCalculateRegionFields.ForeColor = System.Drawing.Color.Black;
            this.buttonCalculateRegionFields.Location = new System.Drawing.Point(3, 57);
            this.buttonCalculateRegionFields.Name = "buttonCalculateRegionFields";
            this.buttonCalculateRegionFields.Size = new System.Drawing.Size(75, 51);
            this.buttonCalculateRegionFields.TabIndex = 12;
            this.buttonCalculateRegionFields.Text = "Method 1: Build and Blur";
            this.buttonCalculateRegionFields.UseVisualStyleBackColor = true;
            this.buttonCalculateRegionFields.Click += new System.EventHandler(this.buttonCalculateRegionFields_Click_1);
            // 
            // panelPalletImageEditor
            // 
            this.panelPalletImageEditor.AutoScroll = true;
            this.panelPalletImageEditor.Controls.Add(this.pictureBoxImageEditor);
            this.panelPalletImageEditor.Location = new System.Drawing.Point(3, 3);
            this.panelPalletImageEditor.Name = "panelPalletImageEditor";
            this.panelPalletImageEditor.Size = new System.Drawing.Size(620, 580);
            this.panelPalletImageEditor.TabIndex = 0;
            // 
            // pictureBoxImageEditor
            // 
            this.pictureBoxImageEditor.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxImageEditor.Name = "pictureBoxImageEditor";
            this.pictureBoxImageEditor.Size = new System.Drawing.Size(612, 572);
            this.pictureBoxImageEditor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxImageEditor.TabIndex = 0;
            this.pictureBoxImageEditor.TabStop = false;
            // 
            // tabPageTools
            // 
            this.tabPageTools.Controls.Add(this.panelReduceVideo);
            this.tabPageTools.Controls.Add(this.panelRotate);
            this.tabPageTools.Location = new System.Drawing.Point(4, 22);
            this.tabPageTools.Name = "tabPageTools";
            this.tabPageTools.Size = new System.Drawing.Size(1001, 760);
            this.tabPageTools.TabIndex = 7;
            this.tabPageTools.Text = "Tools";
            this.tabPageTools.UseVisualStyleBackColor = true;
            // 
            // panelReduceVideo
            // 
            this.panelReduceVideo.BackColor = System.Drawing.Color.LawnGreen;
            this.panelReduceVideo.Controls.Add(this.panel2);
            this.panelReduceVideo.Controls.Add(this.labelResizeInProgress);
            this.panelReduceVideo.Controls.Add(this.buttonUpscaleImage);
            this.panelReduceVideo.Controls.Add(this.comboBoxReductionscale);
            this.panelReduceVideo.Controls.Add(this.labelReductionScale);
            this.panelReduceVideo.Controls.Add(this.buttonReduceImage);
            this.panelReduceVideo.Location = new System.Drawing.Point(14, 290);
            this.panelReduceVideo.Name = "panelReduceVideo";
            this.panelReduceVideo.Size = new System.Drawing.Size(358, 314);
            this.panelReduceVideo.TabIndex = 7;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.LightBlue;
            this.panel2.Controls.Add(this.buttonResize2);
            this.panel2.Controls.Add(this.textBoxResizeHeight2);
            this.panel2.Controls.Add(this.labelResizeHeight2);
            this.panel2.Controls.Add(this.textBoxResizeWidth2);
            this.panel2.Controls.Add(this.labelResizeWidth2);
            this.panel2.Location = new System.Drawing.Point(15, 171);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(227, 118);
            this.panel2.TabIndex = 7;
            // 
            // buttonResize2
            // 
            this.buttonResize2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonResize2.Location = new System.Drawing.Point(16, 71);
            this.buttonResize2.Name = "buttonResize2";
            this.buttonResize2.Size = new System.Drawing.Size(75, 33);
            this.buttonResize2.TabIndex = 4;
            this.buttonResize2.Text = "Resize";
            this.buttonResize2.UseVisualStyleBackColor = true;
            this.buttonResize2.Click += new System.EventHandler(this.buttonResize2_Click);
            // 
            // textBoxResizeHeight2
            // 
            this.textBoxResizeHeight2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxResizeHeight2.Location = new System.Drawing.Point(128, 46);
            this.textBoxResizeHeight2.Name = "textBoxResizeHeight2";
            this.textBoxResizeHeight2.Size = new System.Drawing.Size(79, 20);
            this.textBoxResizeHeight2.TabIndex = 3;
            // 
            // labelResizeHeight2
            // 
            this.labelResizeHeight2.AutoSize = true;
            this.labelResizeHeight2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelResizeHeight2.Location = new System.Drawing.Point(13, 46);
            this.labelResizeHeight2.Name = "labelResizeHeight2";
            this.labelResizeHeight2.Size = new System.Drawing.Size(92, 13);
            this.labelResizeHeight2.TabIndex = 2;
            this.labelResizeHeight2.Text = "Height (pixels):";
            // 
            // textBoxResizeWidth2
            // 
            this.textBoxResizeWidth2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxResizeWidth2.Location = new System.Drawing.Point(128, 9);
            this.textBoxResizeWidth2.Name = "textBoxResizeWidth2";
            this.textBoxResizeWidth2.Size = new System.Drawing.Size(79, 20);
            this.textBoxResizeWidth2.TabIndex = 1;
            // 
            // labelResizeWidth2
            // 
            this.labelResizeWidth2.AutoSize = true;
            this.labelResizeWidth2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelResizeWidth2.Location = new System.Drawing.Point(13, 12);
            this.labelResizeWidth2.Name = "labelResizeWidth2";
            this.labelResizeWidth2.Size = new System.Drawing.Size(88, 13);
            this.labelResizeWidth2.TabIndex = 0;
            this.labelResizeWidth2.Text = "Width (pixels):";
            // 
            // labelResizeInProgress
            // 
            this.labelResizeInProgress.AutoSize = true;
            this.labelResizeInProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelResizeInProgress.Location = new System.Drawing.Point(12, 151);
            this.labelResizeInProgress.Name = "labelResizeInProgress";
            this.labelResizeInProgress.Size = new System.Drawing.Size(199, 13);
            this.labelResizeInProgress.TabIndex = 6;
            this.labelResizeInProgress.Text = "Resize in progress, please wait ...";
            this.labelResizeInProgress.Visible = false;
            // 
            // buttonUpscaleImage
            // 
            this.buttonUpscaleImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonUpscaleImage.Location = new System.Drawing.Point(15, 85);
            this.buttonUpscaleImage.Name = "buttonUpscaleImage";
            this.buttonUpscaleImage.Size = new System.Drawing.Size(75, 49);
            this.buttonUpscaleImage.TabIndex = 3;
            this.buttonUpscaleImage.Text = "Upscale image";
            this.buttonUpscaleImage.UseVisualStyleBackColor = true;
            this.buttonUpscaleImage.Click += new System.EventHandler(this.buttonUpscaleImage_Click);
            // 
            // comboBoxReductionscale
            // 
            this.comboBoxReductionscale.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxReductionscale.FormattingEnabled = true;
            this.comboBoxReductionscale.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.comboBoxReductionscale.Location = new System.Drawing.Point(112, 85);
            this.comboBoxReductionscale.Name = "comboBoxReductionscale";
            this.comboBoxReductionscale.Size = new System.Drawing.Size(58, 21);
            this.comboBoxReductionscale.TabIndex = 2;
            this.comboBoxReductionscale.Text = "1";
            this.comboBoxReductionscale.SelectedIndexChanged += new System.EventHandler(this.comboBoxReductionscale_SelectedIndexChanged);
            // 
            // labelReductionScale
            // 
            this.labelReductionScale.AutoSize = true;
            this.labelReductionScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelReductionScale.Location = new System.Drawing.Point(109, 55);
            this.labelReductionScale.Name = "labelReductionScale";
            this.labelReductionScale.Size = new System.Drawing.Size(152, 13);
            this.labelReductionScale.TabIndex = 1;
            this.labelReductionScale.Text = "Reduction/Enlarge scale:";
            // 
            // buttonReduceImage
            // 
            this.buttonReduceImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonReduceImage.Location = new System.Drawing.Point(11, 15);
            this.buttonReduceImage.Name = "buttonReduceImage";
            this.buttonReduceImage.Size = new System.Drawing.Size(79, 53);
            this.buttonReduceImage.TabIndex = 0;
            this.buttonReduceImage.Text = "Reduce Image";
            this.buttonReduceImage.UseVisualStyleBackColor = true;
            this.buttonReduceImage.Click += new System.EventHandler(this.buttonReduceImage_Click);
            // 
            // panelRotate
            // 
            this.panelRotate.BackColor = System.Drawing.Color.LightGreen;
            this.panelRotate.Controls.Add(this.comboBoxRotationType);
            this.panelRotate.Controls.Add(this.labelRotationType);
            this.panelRotate.Controls.Add(this.buttonRotateImage);
            this.panelRotate.Location = new System.Drawing.Point(14, 16);
            this.panelRotate.Name = "panelRotate";
            this.panelRotate.Size = new System.Drawing.Size(358, 246);
            this.panelRotate.TabIndex = 6;
            // 
            // comboBoxRotationType
            // 
            this.comboBoxRotationType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxRotationType.FormattingEnabled = true;
            this.comboBoxRotationType.Items.AddRange(new object[] {
            "Left90",
            "Right90",
            "180"});
            this.comboBoxRotationType.Location = new System.Drawing.Point(112, 122);
            this.comboBoxRotationType.Name = "comboBoxRotationType";
            this.comboBoxRotationType.Size = new System.Drawing.Size(88, 21);
            this.comboBoxRotationType.TabIndex = 3;
            this.comboBoxRotationType.Text = "Left90";
            // 
            // labelRotationType
            // 
            this.labelRotationType.AutoSize = true;
            this.labelRotationType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRotationType.Location = new System.Drawing.Point(109, 99);
            this.labelRotationType.Name = "labelRotationType";
            this.labelRotationType.Size = new System.Drawing.Size(91, 13);
            this.labelRotationType.TabIndex = 2;
            this.labelRotationType.Text = "Rotation Type:";
            // 
            // buttonRotateImage
            // 
            this.buttonRotateImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRotateImage.Location = new System.Drawing.Point(15, 19);
            this.buttonRotateImage.Name = "buttonRotateImage";
            this.buttonRotateImage.Size = new System.Drawing.Size(75, 53);
            this.buttonRotateImage.TabIndex = 0;
            this.buttonRotateImage.Text = "Rotate image";
            this.buttonRotateImage.UseVisualStyleBackColor = true;
            this.buttonRotateImage.Click += new System.EventHandler(this.buttonRotateImage_Click);
            // 
            // panelSubstituteColours
            // 
            this.panelSubstituteColours.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelSubstituteColours.Controls.Add(this.labelSubstituteColour);
            this.panelSubstituteColours.Controls.Add(this.textBoxSubstituteColourB);
            this.panelSubstituteColours.Controls.Add(this.textBoxSubstituteColourG);
            this.panelSubstituteColours.Controls.Add(this.textBoxSubstituteColourR);
            this.panelSubstituteColours.Controls.Add(this.buttonSubstituteColours);
            this.panelSubstituteColours.Location = new System.Drawing.Point(17, 485);
            this.panelSubstituteColours.Name = "panelSubstituteColours";
            this.panelSubstituteColours.Size = new System.Drawing.Size(295, 100);
            this.panelSubstituteColours.TabIndex = 7;
            // 
            // textBoxSubstituteColourR
            // 
            this.textBoxSubstituteColourR.Location = new System.Drawing.Point(97, 65);
            this.textBoxSubstituteColourR.Name = "textBoxSubstituteColourR";
            this.textBoxSubstituteColourR.Size = new System.Drawing.Size(53, 20);
            this.textBoxSubstituteColourR.TabIndex = 6;
            // 
            // textBoxSubstituteColourG
            // 
            this.textBoxSubstituteColourG.Location = new System.Drawing.Point(156, 65);
            this.textBoxSubstituteColourG.Name = "textBoxSubstituteColourG";
            this.textBoxSubstituteColourG.Size = new System.Drawing.Size(50, 20);
            this.textBoxSubstituteColourG.TabIndex = 7;
            // 
            // textBoxSubstituteColourB
            // 
            this.textBoxSubstituteColourB.Location = new System.Drawing.Point(212, 65);
            this.textBoxSubstituteColourB.Name = "textBoxSubstituteColourB";
            this.textBoxSubstituteColourB.Size = new System.Drawing.Size(46, 20);
            this.textBoxSubstituteColourB.TabIndex = 8;
            // 
            // labelSubstituteColour
            // 
            this.labelSubstituteColour.AutoSize = true;
            this.labelSubstituteColour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSubstituteColour.Location = new System.Drawing.Point(98, 41);
            this.labelSubstituteColour.Name = "labelSubstituteColour";
            this.labelSubstituteColour.Size = new System.Drawing.Size(108, 13);
            this.labelSubstituteColour.TabIndex = 9;
            this.labelSubstituteColour.Text = "Substitute Colour:";
            // 
            // FrontPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1023, 810);
            this.Controls.Add(this.tabControlGiffer);
            this.Name = "FrontPage";
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrontPage_FormClosing);
            this.Load += new System.EventHandler(this.FrontPage_Load);
            this.tabControlGiffer.ResumeLayout(false);
            this.tabPageSetup.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPageStaticActions.ResumeLayout(false);
            this.panelContourConfiguration.ResumeLayout(false);
            this.panelContourConfiguration.PerformLayout();
            this.panelFindColours.ResumeLayout(false);
            this.panelFindColours.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewColoursFound)).EndInit();
            this.tabPageStaticAction2.ResumeLayout(false);
            this.panelSelectedColours.ResumeLayout(false);
            this.panelPlotColoursHelper.ResumeLayout(false);
            this.panelPlotColoursHelper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedColours)).EndInit();
            this.panelImageContours2.ResumeLayout(false);
            this.panelImageContours2.PerformLayout();
            this.panelStartingColourPanel.ResumeLayout(false);
            this.panelStartingColourPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImageContours2)).EndInit();
            this.tabPagePallet.ResumeLayout(false);
            this.panelPreperation.ResumeLayout(false);
            this.panelPreperation.PerformLayout();
            this.panelFreeformPaint.ResumeLayout(false);
            this.panelFreeformPaint.PerformLayout();
            this.panelRectilinearPaint.ResumeLayout(false);
            this.panelRectilinearPaint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBespokeColouring)).EndInit();
            this.panelResize.ResumeLayout(false);
            this.panelResize.PerformLayout();
            this.panelPallet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPallet)).EndInit();
            this.tabPageImageEditor.ResumeLayout(false);
            this.panelOrphans.ResumeLayout(false);
            this.panelOrphans.PerformLayout();
            this.panelPalletImageEditor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImageEditor)).EndInit();
            this.tabPageTools.ResumeLayout(false);
            this.panelReduceVideo.ResumeLayout(false);
            this.panelReduceVideo.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelRotate.ResumeLayout(false);
            this.panelRotate.PerformLayout();
            this.panelSubstituteColours.ResumeLayout(false);
            this.panelSubstituteColours.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.TabControl tabControlGiffer;
        internal System.Windows.Forms.TabPage tabPageSetup;
        internal System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.Button buttonLoadAndSetup;
        internal System.Windows.Forms.Label labelFileNameToSave;
        internal System.Windows.Forms.Button buttonSelectArchiveDirectory;
        internal System.Windows.Forms.Button buttonSelectInputFile;
        internal System.Windows.Forms.TextBox textBoxArchiveDirectory;
        internal System.Windows.Forms.ComboBox comboBoxFileTypeToSave;
        internal System.Windows.Forms.Label labelArchiveDirectory;
        internal System.Windows.Forms.TextBox textBoxInputFile;
        internal System.Windows.Forms.TextBox textBoxFilenameToSave;
        internal System.Windows.Forms.Label labelFileToLoad;
        internal System.Windows.Forms.TabPage tabPageStaticActions;
        internal System.Windows.Forms.Panel panelContourConfiguration;
        internal System.Windows.Forms.TextBox textBoxClosureThreshold;
        internal System.Windows.Forms.Label labelClosureThreshold;
        internal System.Windows.Forms.CheckBox checkBoxClosedContoursOnly;
        internal System.Windows.Forms.TextBox textBoxMinContourSize;
        internal System.Windows.Forms.Label labelMinContourElements;
        internal System.Windows.Forms.Panel panelFindColours;
        internal System.Windows.Forms.Label labelPalletToSave;
        internal System.Windows.Forms.Label labelBoundaryColour;
        internal System.Windows.Forms.TextBox textBoxBoundaryBlue;
        internal System.Windows.Forms.TextBox textBoxBoundaryGreen;
        internal System.Windows.Forms.TextBox textBoxBoundaryR;
        internal System.Windows.Forms.Label labelThreeb;
        internal System.Windows.Forms.Button buttonBoundariesOnly;
        internal System.Windows.Forms.Button buttonRecallPallet;
        internal System.Windows.Forms.Button buttonSavePallet;
        internal System.Windows.Forms.Button buttonFindColourPallet;
        internal System.Windows.Forms.TextBox textBoxColourPallet;
        internal System.Windows.Forms.Label labelFour;
        internal System.Windows.Forms.Label labelThreea;
        internal System.Windows.Forms.Label labelTwo;
        internal System.Windows.Forms.Label labelOne;
        internal System.Windows.Forms.Button buttonSelectAll;
        internal System.Windows.Forms.Button buttonStopContourCreation;
        internal System.Windows.Forms.Label labelAddingBoundearies;
        internal System.Windows.Forms.Button buttonColourFromPallet;
        internal System.Windows.Forms.Button buttonContoursOfSelectedColours;
        internal System.Windows.Forms.Button buttonPlotSelectedColours;
        internal System.Windows.Forms.Button buttonFindColours;
        internal System.Windows.Forms.DataGridView dataGridViewColoursFound;
        internal System.Windows.Forms.DataGridViewTextBoxColumn ColumnIndexNumber;
        internal System.Windows.Forms.DataGridViewTextBoxColumn ColumnFoundRed;
        internal System.Windows.Forms.DataGridViewTextBoxColumn ColumnFoundGreen;
        internal System.Windows.Forms.DataGridViewTextBoxColumn ColumnFoundBlue;
        internal System.Windows.Forms.DataGridViewCheckBoxColumn ColumnSelected;
        internal System.Windows.Forms.TabPage tabPageStaticAction2;
        internal System.Windows.Forms.Panel panelSelectedColours;
        internal System.Windows.Forms.Panel panelImageContours2;
        internal System.Windows.Forms.Panel panelStartingColourPanel;
        internal System.Windows.Forms.Label labelPalletName;
        internal System.Windows.Forms.Button buttonCreateSyntheticColours;
        internal System.Windows.Forms.TextBox textBoxPalletFileName;
        internal System.Windows.Forms.Button buttonSearchForPalette;
        internal System.Windows.Forms.Button buttonSavePallet2;
        internal System.Windows.Forms.Button buttonRecallPallet2;
        internal System.Windows.Forms.TextBox textBoxNumberOfColours2;
        internal System.Windows.Forms.Label labelAddingBoundaries2;
        internal System.Windows.Forms.Button buttonStop2Creation;
        internal System.Windows.Forms.Button buttonBoundariesOnly2;
        internal System.Windows.Forms.Label labelStep3b_2;
        internal System.Windows.Forms.Button buttonAddBoundaries;
        internal System.Windows.Forms.Label labelStep3a_2;
        internal System.Windows.Forms.Button buttonSelectedAllNone2;
        internal System.Windows.Forms.Button buttonPlotSelectedColours2;
        internal System.Windows.Forms.Label labelStep2_2;
        internal System.Windows.Forms.Button buttonGetColours2;
        internal System.Windows.Forms.Label labelStep1_2;
        internal System.Windows.Forms.DataGridView dataGridViewImageContours2;
        public System.Windows.Forms.DataGridViewTextBoxColumn Number2;
        public System.Windows.Forms.DataGridViewTextBoxColumn Red2;
        public System.Windows.Forms.DataGridViewTextBoxColumn Green2;
        public System.Windows.Forms.DataGridViewTextBoxColumn Blue2;
        public System.Windows.Forms.DataGridViewCheckBoxColumn Selected2;
        internal System.Windows.Forms.Panel panelPlotColoursHelper;
        internal System.Windows.Forms.CheckBox checkBoxToPlot;
        internal System.Windows.Forms.CheckBox checkBoxCompartmentalise;
        internal System.Windows.Forms.TextBox textBoxRadix;
        internal System.Windows.Forms.Label labelRadix;
        internal System.Windows.Forms.DataGridView dataGridViewSelectedColours;
        internal System.Windows.Forms.DataGridViewTextBoxColumn ColumnSelectedColourNumber;
        internal System.Windows.Forms.DataGridViewTextBoxColumn ColumnSelectedColourRed;
        internal System.Windows.Forms.DataGridViewTextBoxColumn ColumnSelectedColourGreen;
        internal System.Windows.Forms.DataGridViewTextBoxColumn ColumnSelectedColourBlue;
        internal System.Windows.Forms.DataGridViewCheckBoxColumn ColumnSelectedColourSelected;
        private System.Windows.Forms.TabPage tabPagePallet;
        internal System.Windows.Forms.Panel panelPallet;
        private System.Windows.Forms.PictureBox pictureBoxPallet;
        private System.Windows.Forms.Panel panelFreeformPaint;
        private System.Windows.Forms.Button buttonDrawRegionBoundary;
        internal System.Windows.Forms.CheckBox checkBoxUseRegionColour;
        private System.Windows.Forms.ComboBox comboBoxSmoothingLevel;
        private System.Windows.Forms.Label labelSmoothingLevel;
        private System.Windows.Forms.Button buttonCreateNewRegionsFromCurvyBoundaries;
        private System.Windows.Forms.Button buttonDisplayUsingRegions;
        private System.Windows.Forms.ComboBox comboBoxOrphanSize;
        private System.Windows.Forms.Button buttonDrawAllRegionBoundaries;
        private System.Windows.Forms.CheckBox checkBoxFillRegion;
        private System.Windows.Forms.ComboBox comboBoxStartDirectionForBoundary;
        private System.Windows.Forms.Label labelStartDirectionForBoundary;
        private System.Windows.Forms.Button buttonRemoveOrphans;
        private System.Windows.Forms.Label labelClickPosition;
        private System.Windows.Forms.Label labelBespokecolour;
        private System.Windows.Forms.Button buttonAddBespokeColour;
        private System.Windows.Forms.TextBox textBoxBespokeColourR;
        private System.Windows.Forms.TextBox textBoxBespokeColourB;
        private System.Windows.Forms.TextBox textBoxBespokeColourG;
        private System.Windows.Forms.Button buttonEndDraw;
        private System.Windows.Forms.Button buttonStartDraw;
        private System.Windows.Forms.Panel panelRectilinearPaint;
        private System.Windows.Forms.Label labelOrphanCriteria;
        private System.Windows.Forms.ComboBox comboBoxOrphanCriteria;
        private System.Windows.Forms.CheckBox checkBoxOuterBorder;
        private System.Windows.Forms.Button buttonRemoveNarrowBoundaries;
        private System.Windows.Forms.Button buttonAddColourNumbers;
        private System.Windows.Forms.Button buttonAddText;
        private System.Windows.Forms.TextBox textBoxTextToAdd;
        private System.Windows.Forms.TextBox textBoxClickPosY;
        private System.Windows.Forms.TextBox textBoxClickPosX;
        internal System.Windows.Forms.DataGridView dataGridViewBespokeColouring;
        private System.Windows.Forms.TabPage tabPageImageEditor;
        private System.Windows.Forms.Panel panelPalletImageEditor;
        private System.Windows.Forms.PictureBox pictureBoxImageEditor;
        private System.Windows.Forms.Panel panelResize;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonResize;
        private System.Windows.Forms.TextBox textBoxImageHeight;
        private System.Windows.Forms.Label labelHeight;
        private System.Windows.Forms.TextBox textBoxImageWidth;
        private System.Windows.Forms.Label labelWidth;
        private System.Windows.Forms.Panel panelOrphans;
        private System.Windows.Forms.TextBox textBoxNumberOfIterations1;
        private System.Windows.Forms.Label labelIterations;
        private System.Windows.Forms.Button buttonFieldsDisplay_1;
        private System.Windows.Forms.Button buttonCalculateRegionFields;
        private System.Windows.Forms.Panel panelPreperation;
        private System.Windows.Forms.Button buttonDisplayColour;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBespokeColourIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBospokeColorXStart;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBespokeColourXEnd;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBespokeColourYStart;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBespokeColourYEnd;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnBespokeColourSelect;
        private System.Windows.Forms.TextBox textBoxBespokePalletFile;
        private System.Windows.Forms.Button buttonBespokePalletFileSelect;
        private System.Windows.Forms.Button buttonSaveBespokePalette;
        private System.Windows.Forms.Button buttonRecallBespokePalette;
        private System.Windows.Forms.Label labelBespokePaletteName;
        private System.Windows.Forms.Label labelRegionSize;
        internal System.Windows.Forms.TextBox textBoxAverageCellSize1;
        private System.Windows.Forms.Label labelAverageCellSize;
        private System.Windows.Forms.TabPage tabPageTools;
        private System.Windows.Forms.Panel panelReduceVideo;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button buttonResize2;
        private System.Windows.Forms.TextBox textBoxResizeHeight2;
        private System.Windows.Forms.Label labelResizeHeight2;
        private System.Windows.Forms.TextBox textBoxResizeWidth2;
        private System.Windows.Forms.Label labelResizeWidth2;
        private System.Windows.Forms.Label labelResizeInProgress;
        private System.Windows.Forms.Button buttonUpscaleImage;
        private System.Windows.Forms.ComboBox comboBoxReductionscale;
        private System.Windows.Forms.Label labelReductionScale;
        private System.Windows.Forms.Button buttonReduceImage;
        private System.Windows.Forms.Panel panelRotate;
        private System.Windows.Forms.ComboBox comboBoxRotationType;
        private System.Windows.Forms.Label labelRotationType;
        private System.Windows.Forms.Button buttonRotateImage;
        public System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Panel panelSubstituteColours;
        private System.Windows.Forms.Label labelSubstituteColour;
        private System.Windows.Forms.TextBox textBoxSubstituteColourB;
        private System.Windows.Forms.TextBox textBoxSubstituteColourG;
        private System.Windows.Forms.TextBox textBoxSubstituteColourR;
        private System.Windows.Forms.Button buttonSubstituteColours;
    }
}

/*
 * Collects a name, email, review text, operating system and a rating from 1 to 3 in a Windows
 * Forms dialog, then posts them to a review service as an XML document. The rating radio buttons'
 * handlers write their digit into the rating field, and Load sets it to "1". Submit reads the text
 * boxes and takes the serial from lc when one is set. It stops with a message at the first empty
 * field, otherwise it builds the XML and passes it to postXMLData. pd must be set before Submit,
 * because its pd_title captions every message box and fills the ReviewApp element.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Security;

namespace miveVan
{
    public class ReviewForm : Form
    {
        /// <summary>
        /// Holds "1", "2" or "3" as text and goes into the Rating element as it stands.
        /// </summary>
        string rating;
        string fullname;
        string emailid;
        string yourOS;
        string comments;
        string softwareVersion;

        private System.ComponentModel.IContainer components;
        private PictureBox headerPictureBox;
        private Label nameLabel;
        private Label emailLabel;
        private Label commentsLabel;
        private Label ratingLabel;
        private Label osLabel;
        private TextBox nameTextBox;
        private TextBox emailTextBox;
        private TextBox commentsTextBox;
        private TextBox osTextBox;
        private Button submitButton;
        private Button closeButton;
        private RadioButton firstRatingRadioButton;
        private RadioButton secondRatingRadioButton;
        private RadioButton thirdRatingRadioButton;
        private Label titleLabel;

        string softwareAs;

        public string SoftwareAs
        {
            get { return softwareAs; }
            set { softwareAs = value; }
        }

        private Product pd_m;
        public Product pd
        {
            get { return pd_m; }
            set { pd_m = value; }
        }
        private Lisense lc_m;
        public Lisense lc
        {
            get { return lc_m; }
            set { lc_m = value; }
        }
        public ReviewForm()
        {
            // Fixed when the form is built and sent unchanged as the SoftwareVersion element.
            softwareVersion = "SOFTWARE_VERSION";
            this.InitializeComponent();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        private string GetData(string url, string data)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "?datarequested=" + data);
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            return new StreamReader(response.GetResponseStream()).ReadToEnd();
        }
        private void submitButton_Click(object sender, EventArgs e)
        {
            fullname = nameTextBox.Text;
            emailid = emailTextBox.Text;
            comments = commentsTextBox.Text;
            yourOS = osTextBox.Text;
            // Stays empty when lc is null or reading serial_no throws, and the SerialKey element
            // is then sent empty.
            string serialKey = "";
            try
            {
                if (lc != null)
                {
                    serialKey = lc.serial_no;
                }
            }
            catch { }

            // The checks run in the form's order and stop at the first empty field. IsNullOrEmpty
            // lets a field of only spaces pass.
            if (string.IsNullOrEmpty(fullname))
            {
                MessageBox.Show("Please fill your full name.", pd.pd_title);
                return;
            }
            if (String.IsNullOrEmpty(emailid))
            {
                MessageBox.Show("Please fill your email id", pd.pd_title);
                return;
            }
            if (String.IsNullOrEmpty(comments))
            {
                MessageBox.Show("Please write your review", pd.pd_title);
                return;
            }
            if (String.IsNullOrEmpty(yourOS))
            {
                MessageBox.Show("Please tell us your operating system", pd.pd_title);
                return;
            }
            string url = "http://reviews.example/services/review.php";
            // The four typed fields go through SecurityElement.Escape, so a name like "A&B" is
            // sent as "A&amp;B". The title, version, serial and rating are inserted without
            // escaping.
            string xml = "<?xml version='1.0' encoding='UTF-8'?>" + Environment.NewLine;
            xml = xml + "<ReviewApp>" + pd.pd_title + "</ReviewApp>" + Environment.NewLine;
            xml = xml + "<SoftwareVersion>" + softwareVersion + "</SoftwareVersion>" + Environment.NewLine;
            xml = xml + "<SerialKey>" + serialKey + "</SerialKey>" + Environment.NewLine;
            xml = xml + "<Name>" + SecurityElement.Escape(fullname) + "</Name>" + Environment.NewLine;
            xml = xml + "<Email>" + SecurityElement.Escape(emailid) + "</Email>" + Environment.NewLine;
            xml = xml + "<ReviewMsg>" + SecurityElement.Escape(comments) + "</ReviewMsg>" + Environment.NewLine;
            xml = xml + "<Rating>" + rating + "</Rating>" + Environment.NewLine;
            xml = xml + "<YourOS>" + SecurityElement.Escape(yourOS) + "</YourOS>" + Environment.NewLine;
            xml = xml + "</ReviewApp>" + Environment.NewLine;
            // The reply is shown as it stands and the form closes. When posting fails (a null
            // reply), that is reported and the form stays open, so the review can be sent again.
            string textdata = postXMLData(url, xml);
            if (textdata == null)
            {
                MessageBox.Show("Your review could not be sent. Please try again.", pd.pd_title);
                return;
            }
            MessageBox.Show(textdata);
            Close();
        }
        /// <summary>
        /// Gives back the response body only when the server answers 200. Any other outcome gives
        /// null, including any exception from connecting, writing or GetResponse, which throws on
        /// error statuses. submitButton_Click treats null as a failed send.
        /// </summary>
        public string postXMLData(string destinationUrl, string requestXml)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(destinationUrl);
                // The body is encoded as UTF-8, as the XML declares, and ContentLength below is its
                // byte count.
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(requestXml);
                request.ContentType = "text/xml"; request.ContentLength = bytes.Length;
                request.Method = "POST";
                // The request stream is closed after the whole body is written and before
                // GetResponse asks for the reply.
                Stream requestStream = request.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        return new StreamReader(response.GetResponseStream()).ReadToEnd();
                    }
                }
            }
            catch { }
            return null;
        }
        /// <summary>
        /// The three handlers each store a fixed digit. They run when their button is checked or
        /// unchecked.
        /// </summary>
        private void firstRatingRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            rating = "1";
        }
        private void secondRatingRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            rating = "2";
        }
        private void thirdRatingRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            rating = "3";
        }
        private void ReviewForm_Load(object sender, EventArgs e)
        {
            // InitializeComponent checks the first button before its handler is attached, so no
            // event sets rating. This line sets it to match that button.
            rating = "1";
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// When disposing, frees the components container if it exists, then lets the base form
        /// release the controls and the handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control and loads the header image and icon from the form's
        /// resources. It attaches the Click, CheckedChanged and Load handlers. Layout is suspended
        /// while the properties are set and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReviewForm));
            this.headerPictureBox = new PictureBox();
            this.nameLabel = new Label();
            this.emailLabel = new Label();
            this.commentsLabel = new Label();
            this.ratingLabel = new Label();
            this.osLabel = new Label();
            this.nameTextBox = new TextBox();
            this.emailTextBox = new TextBox();
            this.commentsTextBox = new TextBox();
            this.osTextBox = new TextBox();
            this.submitButton = new Button();
            this.closeButton = new Button();
            this.firstRatingRadioButton = new RadioButton();
            this.secondRatingRadioButton = new RadioButton();
            this.thirdRatingRadioButton = new RadioButton();
            this.titleLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.headerPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // headerPictureBox
            // 
            this.headerPictureBox.Image = ((Image)(resources.GetObject("headerPictureBox.Image")));
            this.headerPictureBox.Location = new Point(0, 0);
            this.headerPictureBox.Name = "headerPictureBox";
            this.headerPictureBox.Size = new Size(587, 52);
            this.headerPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            this.headerPictureBox.TabIndex = 0;
            this.headerPictureBox.TabStop = false;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Font = new Font(DefaultFont.FontFamily, 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nameLabel.ForeColor = SystemColors.ControlDarkDark;
            this.nameLabel.Location = new Point(39, 78);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new Size(53, 17);
            this.nameLabel.TabIndex = 1;
            this.nameLabel.Text = "Name";
            this.nameLabel.UseWaitCursor = true;
            // 
            // emailLabel
            // 
            this.emailLabel.AutoSize = true;
            this.emailLabel.Font = new Font(DefaultFont.FontFamily, 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.emailLabel.ForeColor = SystemColors.ControlDarkDark;
            this.emailLabel.Location = new Point(39, 114);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new Size(67, 17);
            this.emailLabel.TabIndex = 2;
            this.emailLabel.Text = "Email ID";
            this.emailLabel.UseWaitCursor = true;
            // 
            // commentsLabel
            // 
            this.commentsLabel.AutoSize = true;
            this.commentsLabel.Font = new Font(DefaultFont.FontFamily, 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.commentsLabel.ForeColor = SystemColors.ControlDarkDark;
            this.commentsLabel.Location = new Point(39, 152);
            this.commentsLabel.Name = "commentsLabel";
            this.commentsLabel.Size = new Size(69, 17);
            this.commentsLabel.TabIndex = 3;
            this.commentsLabel.Text = "Review";
            this.commentsLabel.UseWaitCursor = true;
            // 
            // ratingLabel
            // 
            this.ratingLabel.AutoSize = true;
            this.ratingLabel.Font = new Font(DefaultFont.FontFamily, 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ratingLabel.ForeColor = SystemColors.ControlDarkDark;
            this.ratingLabel.Location = new Point(179, 182);
            this.ratingLabel.Name = "ratingLabel";
            this.ratingLabel.Size = new Size(285, 17);
            this.ratingLabel.TabIndex = 4;
            this.ratingLabel.Text = "How would you rate this software?";
            this.ratingLabel.UseWaitCursor = true;
            // 
            // osLabel
            // 
            this.osLabel.AutoSize = true;
            this.osLabel.Font = new Font(DefaultFont.FontFamily, 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.osLabel.ForeColor = SystemColors.ControlDarkDark;
            this.osLabel.Location = new Point(45, 274);
            this.osLabel.Name = "osLabel";
            this.osLabel.Size = new Size(223, 17);
            this.osLabel.TabIndex = 5;
            this.osLabel.Text = "Your operating system";
            this.osLabel.UseWaitCursor = true;
            // 
            // nameTextBox
            // 
            this.nameTextBox.Cursor = Cursors.Arrow;
            this.nameTextBox.Font = new Font(DefaultFont.FontFamily, 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nameTextBox.ForeColor = SystemColors.ControlDarkDark;
            this.nameTextBox.Location = new Point(140, 75);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new Size(434, 23);
            this.nameTextBox.TabIndex = 6;
            // 
            // emailTextBox
            // 
            this.emailTextBox.Cursor = Cursors.Arrow;
            this.emailTextBox.Font = new Font(DefaultFont.FontFamily, 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.emailTextBox.ForeColor = SystemColors.ControlDarkDark;
            this.emailTextBox.Location = new Point(140, 111);
            this.emailTextBox.Name = "emailTextBox";
            this.emailTextBox.Size = new Size(434, 23);
            this.emailTextBox.TabIndex = 7;
            // 
            // commentsTextBox
            // 
            this.commentsTextBox.Cursor = Cursors.Arrow;
            this.commentsTextBox.Font = new Font(DefaultFont.FontFamily, 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.commentsTextBox.ForeColor = SystemColors.ControlDarkDark;
            this.commentsTextBox.Location = new Point(140, 149);
            this.commentsTextBox.Name = "commentsTextBox";
            this.commentsTextBox.Size = new Size(434, 23);
            this.commentsTextBox.TabIndex = 8;
            // 
            // osTextBox
            // 
            this.osTextBox.Cursor = Cursors.Arrow;
            this.osTextBox.Location = new Point(45, 304);
            this.osTextBox.Multiline = true;
            this.osTextBox.Name = "osTextBox";
            this.osTextBox.Size = new Size(528, 151);
            this.osTextBox.TabIndex = 10;
            // 
            // submitButton
            // 
            this.submitButton.BackColor = Color.FromArgb(75, 181, 73);
            this.submitButton.FlatStyle = FlatStyle.Flat;
            this.submitButton.ForeColor = Color.White;
            this.submitButton.Location = new Point(351, 461);
            this.submitButton.Name = "submitButton";
            this.submitButton.Size = new Size(120, 31);
            this.submitButton.TabIndex = 11;
            this.submitButton.Text = "Submit Review";
            this.submitButton.UseVisualStyleBackColor = false;
            this.submitButton.Click += new EventHandler(this.submitButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.BackColor = Color.FromArgb(107, 92, 115);
            this.closeButton.FlatStyle = FlatStyle.Flat;
            this.closeButton.ForeColor = Color.White;
            this.closeButton.Location = new Point(483, 461);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(90, 31);
            this.closeButton.TabIndex = 12;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = false;
            this.closeButton.UseWaitCursor = true;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // firstRatingRadioButton
            // 
            this.firstRatingRadioButton.AutoSize = true;
            this.firstRatingRadioButton.Checked = true;
            this.firstRatingRadioButton.Font = new Font(DefaultFont.FontFamily, 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.firstRatingRadioButton.ForeColor = SystemColors.ControlDarkDark;
            this.firstRatingRadioButton.Location = new Point(72, 221);
            this.firstRatingRadioButton.Name = "firstRatingRadioButton";
            this.firstRatingRadioButton.Size = new Size(101, 21);
            this.firstRatingRadioButton.TabIndex = 13;
            this.firstRatingRadioButton.TabStop = true;
            this.firstRatingRadioButton.Text = "Rating 1";
            this.firstRatingRadioButton.UseVisualStyleBackColor = true;
            this.firstRatingRadioButton.UseWaitCursor = true;
            this.firstRatingRadioButton.CheckedChanged += new EventHandler(this.firstRatingRadioButton_CheckedChanged);
            // 
            // secondRatingRadioButton
            // 
            this.secondRatingRadioButton.AutoSize = true;
            this.secondRatingRadioButton.Font = new Font(DefaultFont.FontFamily, 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.secondRatingRadioButton.ForeColor = SystemColors.ControlDarkDark;
            this.secondRatingRadioButton.Location = new Point(207, 221);
            this.secondRatingRadioButton.Name = "secondRatingRadioButton";
            this.secondRatingRadioButton.Size = new Size(198, 21);
            this.secondRatingRadioButton.TabIndex = 14;
            this.secondRatingRadioButton.Text = "2";
            this.secondRatingRadioButton.UseVisualStyleBackColor = true;
            this.secondRatingRadioButton.UseWaitCursor = true;
            this.secondRatingRadioButton.CheckedChanged += new EventHandler(this.secondRatingRadioButton_CheckedChanged);
            // 
            // thirdRatingRadioButton
            // 
            this.thirdRatingRadioButton.AutoSize = true;
            this.thirdRatingRadioButton.Font = new Font(DefaultFont.FontFamily, 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.thirdRatingRadioButton.ForeColor = SystemColors.ControlDarkDark;
            this.thirdRatingRadioButton.Location = new Point(442, 221);
            this.thirdRatingRadioButton.Name = "thirdRatingRadioButton";
            this.thirdRatingRadioButton.Size = new Size(99, 21);
            this.thirdRatingRadioButton.TabIndex = 15;
            this.thirdRatingRadioButton.Text = "3";
            this.thirdRatingRadioButton.UseVisualStyleBackColor = true;
            this.thirdRatingRadioButton.UseWaitCursor = true;
            this.thirdRatingRadioButton.CheckedChanged += new EventHandler(this.thirdRatingRadioButton_CheckedChanged);
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.BackColor = Color.FromArgb(242, 242, 242);
            this.titleLabel.Font = new Font(DefaultFont.FontFamily, 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.ForeColor = SystemColors.ControlDarkDark;
            this.titleLabel.Location = new Point(94, 27);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new Size(150, 17);
            this.titleLabel.TabIndex = 48;
            this.titleLabel.Text = "Write a review";
            // 
            // ReviewForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(586, 515);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.thirdRatingRadioButton);
            this.Controls.Add(this.secondRatingRadioButton);
            this.Controls.Add(this.firstRatingRadioButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.submitButton);
            this.Controls.Add(this.osTextBox);
            this.Controls.Add(this.commentsTextBox);
            this.Controls.Add(this.emailTextBox);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.osLabel);
            this.Controls.Add(this.ratingLabel);
            this.Controls.Add(this.commentsLabel);
            this.Controls.Add(this.emailLabel);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.headerPictureBox);
            this.Cursor = Cursors.Arrow;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ReviewForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Review";
            this.Load += new EventHandler(this.ReviewForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.headerPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

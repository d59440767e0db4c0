/*
 * Tests the review dialog by opening it modally through Show, acting on its controls by name and
 * collecting the captions of the message boxes it raises. The asserts check three things: whether
 * the dialog stayed open, the captions collected, and how many lines the store file holds before
 * and after. A successful submit adds exactly one line to the store, and a failed or refused one
 * adds none. The last test calls postXMLData directly instead of going through the dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using miveVan;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives the dialog as a host shows it, against the review service stand-in (stubs/), which
    /// the test command starts and reaches through http_proxy; REVIEW_STORE names its store.
    /// </summary>
    public class ReviewFormTests
    {
        const string Url = "http://reviews.example/services/review.php";

        static string[] Reviews()
        {
            string store = Environment.GetEnvironmentVariable("REVIEW_STORE");
            // A store that does not exist yet counts as zero reviews, so the before-and-after
            // counts still compare.
            return File.Exists(store) ? File.ReadAllLines(store) : new string[0];
        }

        static ReviewForm NewForm()
        {
            ReviewForm form = new ReviewForm();
            form.pd = new Product { pd_title = "Mail Tool" };
            form.lc = new Lisense { serial_no = "SN-42" };
            return form;
        }

        static void Type(Form form, string name, string text)
        {
            // The string indexer returns null for an unknown name, so a renamed control fails the
            // test here.
            form.Controls[name].Text = text;
        }

        static void Click(Form form, string name)
        {
            ((Button)form.Controls[name]).PerformClick();
        }

        // Shows the dialog modally, runs act once it is up and closes each message box that
        // appears, keeping its caption. stayedOpen tells whether the dialog outlived act.
        static List<string> Show(ReviewForm form, Action<Form> act, out bool stayedOpen)
        {
            List<string> captions = new List<string>();
            bool acted = false, open = false;
            // Each 200 ms tick does exactly one thing, so it closes one box per tick and runs act
            // only on a tick when no box is open.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // Any open form other than the dialog is treated as a message box, and its Text is
                // the caption that gets recorded.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                // Act is queued with BeginInvoke, so any modal box it shows runs a nested loop in
                // which later ticks can still close it.
                if (box != null) { captions.Add(box.Text); box.Close(); }
                else if (!acted) { acted = true; form.BeginInvoke(new Action(() => act(form))); }
                else { timer.Stop(); open = form.Visible; form.Close(); }
            };
            timer.Start();
            // Blocks while pumping messages, which lets the timer tick. If act closes the dialog,
            // this returns before the final branch runs and open stays false.
            form.ShowDialog();
            timer.Dispose();
            stayedOpen = open;
            return captions;
        }

        [Fact]
        public void SubmitSendsEveryFieldAndCloses()
        {
            // Counting first lets the test pass even when the store already holds lines from
            // earlier runs.
            int before = Reviews().Length;
            bool open;
            List<string> boxes = Show(NewForm(), f =>
            {
                // Angle brackets, an accented letter and an ampersand must reach the store
                // unchanged, as the expected line below shows.
                Type(f, "nameTextBox", "Ann <Lée> & Co");
                Type(f, "emailTextBox", "ann@mail.example");
                Type(f, "commentsTextBox", "Converts well");
                Type(f, "osTextBox", "Debian 12");
                ((RadioButton)f.Controls["secondRatingRadioButton"]).PerformClick();
                Click(f, "submitButton");
            }, out open);

            Assert.False(open);
            // One box follows a successful submit; its caption is not checked.
            Assert.Single(boxes);
            string[] reviews = Reviews();
            Assert.Equal(before + 1, reviews.Length);
            // The whole line must match, including field order. ReviewApp and SerialKey come from
            // pd and lc, and SoftwareVersion is the literal text SOFTWARE_VERSION.
            Assert.Equal("{\"ReviewApp\": \"Mail Tool\", \"SoftwareVersion\": \"SOFTWARE_VERSION\", \"SerialKey\": \"SN-42\", "
                + "\"Name\": \"Ann <Lée> & Co\", \"Email\": \"ann@mail.example\", \"ReviewMsg\": \"Converts well\", "
                + "\"Rating\": \"2\", \"YourOS\": \"Debian 12\"}", reviews[before]);
        }

        [Fact]
        public void FailedSubmitIsReportedAndTheDialogStaysOpen()
        {
            // Saved and restored in finally, so later tests still reach the service.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Sends requests through loopback port 1, so the submit cannot reach the service.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
            bool open;
            List<string> boxes;
            try
            {
                boxes = Show(NewForm(), f =>
                {
                    Type(f, "nameTextBox", "Ann");
                    Type(f, "emailTextBox", "ann@mail.example");
                    Type(f, "commentsTextBox", "Converts well");
                    Type(f, "osTextBox", "Debian 12");
                    Click(f, "submitButton");
                }, out open);
            }
            finally { WebRequest.DefaultWebProxy = proxy; }

            Assert.True(open);
            // The single box is captioned with the product title.
            Assert.Equal(new[] { "Mail Tool" }, boxes);
        }

        [Fact]
        public void EmptyFieldIsReportedAndNothingIsSent()
        {
            int before = Reviews().Length;
            bool open;
            List<string> boxes = Show(NewForm(), f =>
            {
                // Comments are left empty, so submit must stop before sending anything.
                Type(f, "nameTextBox", "Ann");
                Type(f, "emailTextBox", "ann@mail.example");
                Type(f, "osTextBox", "Debian 12");
                Click(f, "submitButton");
            }, out open);

            Assert.True(open);
            Assert.Equal(new[] { "Mail Tool" }, boxes);
            Assert.Equal(before, Reviews().Length);
        }

        [Fact]
        public void CloseSendsNothing()
        {
            int before = Reviews().Length;
            bool open;
            List<string> boxes = Show(NewForm(), f =>
            {
                Type(f, "nameTextBox", "Ann");
                // Closing ends the dialog without any box and without adding a line.
                Click(f, "closeButton");
            }, out open);

            Assert.False(open);
            Assert.Empty(boxes);
            Assert.Equal(before, Reviews().Length);
        }

        [Fact]
        public void PostXmlDataReturnsTheReplyOrNullWhenRefused()
        {
            ReviewForm form = NewForm();
            string review = "<ReviewApp>Mail Tool</ReviewApp><SoftwareVersion>1</SoftwareVersion><SerialKey></SerialKey>"
                + "<Name>Bo</Name><Email>bo@mail.example</Email><ReviewMsg>Fine</ReviewMsg><Rating>3</Rating><YourOS>Linux</YourOS>";

            // For a complete review, the reply text comes back as the result.
            Assert.Equal("Thank you, Bo, for your review of Mail Tool.", form.postXMLData(Url, review));
            // A request carrying only a Name is refused, and the method returns null.
            Assert.Null(form.postXMLData(Url, "<Name>Bo</Name>"));
        }
    }
}

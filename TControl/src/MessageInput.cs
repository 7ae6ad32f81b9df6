/*
 * Shows a titled message with an icon picked by severity and reports which of two answers was
 * chosen, optionally together with a line of text typed into a box. The three-argument constructor
 * builds a plain message, while the four-argument one turns on input mode, which makes the text
 * box and its key button usable and changes what the answer carries. LeftMenu and RightMenu hand
 * the answer to CastRefresh listeners and then always close the form through CastClose. The key
 * button lends the shared on-screen keyboard to this form, and the keyboard's response writes back
 * into the text box and detaches again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TControl.Helper;
using Shortcut = TControl.Helper.Shortcut;

namespace TControl
{
    /// <summary>
    /// Displays a message input
    /// </summary>
    public partial class MessageInput : DefaultForm, InterfaceForm
    {
        /// <summary>
        /// The response options
        /// </summary>
        public enum eResponse
        {
            /// <summary>
            /// Response left
            /// </summary>
            Left = 0,
            /// <summary>
            /// Response right
            /// </summary>
            Right = 1
        }

        /// <summary>
        /// The type of the message
        /// </summary>
        public enum eTypeMessage
        {
            /// <summary>
            /// Just informations message
            /// </summary>
            Information = 0,
            /// <summary>
            /// Warning message
            /// </summary>
            Warning = 1,
            /// <summary>
            /// Success message
            /// </summary>
            Success = 2,
            /// <summary>
            /// Error message
            /// </summary>
            Error = 3
        }

        //Acts as input?
        private bool bActAsInput;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageInput"/> class as an information
        /// message.
        /// </summary>
        /// <param name="title">The title of the message.</param>
        /// <param name="message">The body of the message.</param>
        public MessageInput(string title, string message)
            : this(title, message, eTypeMessage.Information)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageInput"/> class.
        /// </summary>
        /// <param name="title">The title of the message.</param>
        /// <param name="message">The body of the message.</param>
        /// <param name="typeMessage">The type of the message.</param>
        public MessageInput(string title, string message, eTypeMessage typeMessage)
        {
            InitializeComponent();

            this.Text = title;
            messageLabel.Text = message;

            // Any value other than Error, Success or Warning, including Information, falls to the
            // information icon.
            switch (typeMessage)
            {
                case eTypeMessage.Error:
                    pictureBox.Image = Shortcut.Media.ImageLarge("ErrorL");
                    break;
                case eTypeMessage.Success:
                    pictureBox.Image = Shortcut.Media.ImageLarge("SuccessL");
                    break;
                case eTypeMessage.Warning:
                    pictureBox.Image = Shortcut.Media.ImageLarge("WarningL");
                    break;
                default:
                    pictureBox.Image = Shortcut.Media.ImageLarge("InformationL");
                    break;
            }

            // Translation only runs at runtime, so outside it the key button keeps the caption Key
            // set in the designer code.
            if (Shortcut.Data.IsRuntime)
            {
                this.PerformTranslation();
            }
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageInput"/> class.
        /// </summary>
        /// <param name="title">The title of the message.</param>
        /// <param name="message">The body of the message.</param>
        /// <param name="value">The starting value.</param>
        /// <param name="typeMessage">The type of the message.</param>
        public MessageInput(string title, string message, string value, eTypeMessage typeMessage)
        {
            InitializeComponent();

            this.Text = title;
            inputTextBox.Text = value;
            messageLabel.Text = message;
            // This flag makes LeftMenu and RightMenu send the typed text along with the answer.
            bActAsInput = true;

            if (Shortcut.Data.IsRuntime)
            {
                // Unlike the plain constructor, this one only loads the icon at runtime.
                switch (typeMessage)
                {
                    case eTypeMessage.Error:
                        pictureBox.Image = Shortcut.Media.ImageLarge("ErrorL");
                        break;
                    case eTypeMessage.Success:
                        pictureBox.Image = Shortcut.Media.ImageLarge("SuccessL");
                        break;
                    case eTypeMessage.Warning:
                        pictureBox.Image = Shortcut.Media.ImageLarge("WarningL");
                        break;
                    default:
                        pictureBox.Image = Shortcut.Media.ImageLarge("InformationL");
                        break;
                }
                // The label height is computed from both tops; with the designer positions this
                // gives 82 + 174 - 1 = 255.
                messageLabel.Height = messageLabel.Top + inputTextBox.Top - 1;

                // The designer code leaves the label frontmost, and it overlaps the text box and
                // the key button, so raising them makes them visible and clickable; the plain
                // constructor skips this, so there they stay behind the label.
                inputTextBox.BringToFront();
                descriptionKeyBoardButton.BringToFront();
            }
        }

        /// <summary>
        /// Using the left menu button
        /// </summary>
        public void LeftMenu()
        {
            if (CastRefresh != null)
            {
                // In input mode listeners get an object array of the answer and the current text,
                // for example { Left, "abc" }; otherwise they get only the boxed eResponse, so a
                // listener must check which shape it received.
                if (bActAsInput)
                {
                    CastRefresh(new object[] { eResponse.Left, inputTextBox.Text });
                }
                else
                {
                    CastRefresh(eResponse.Left);
                }
            }
            // The form is closed even when nobody listens for the answer.
            CastClose(this);
        }

        /// <summary>
        /// Using the Right menu button
        /// </summary>
        public void RightMenu()
        {
            if (CastRefresh != null)
            {
                // Same payload rules as LeftMenu, with Right as the answer.
                if (bActAsInput)
                {
                    CastRefresh(new object[] { eResponse.Right, inputTextBox.Text });
                }
                else
                {
                    CastRefresh(eResponse.Right);
                }
            }
            CastClose(this);
        }

        /// <summary>
        /// Perform translation for the control
        /// </summary>
        public void PerformTranslation()
        {
            descriptionKeyBoardButton.StandardText = Shortcut.Data.Database.Tables.Translation.Translate("Key");
        }

        private void descriptionKeyBoardButton_Click(object sender, EventArgs e)
        {
            // The keyboard is one shared instance, so its title, starting value and profile are
            // overwritten for this form on every click.
            Session.KeyBoard.myKeyboard.DisplayTitle = this.Text;
            Session.KeyBoard.myKeyboard.Value = inputTextBox.Text;
            Session.KeyBoard.myKeyboard.SetSubProfile("Upper");
            // The handler is attached here and removed in DescriptionResponseCasted, so the shared
            // keyboard feeds this text box only until it answers.
            Session.KeyBoard.myKeyboard.CastResponse += new DrameNex.dvGeneralEvent(DescriptionResponseCasted);
            Session.KeyBoard.Show();
        }

        private void DescriptionResponseCasted(object source)
        {
            // The response replaces the whole text with its string form.
            inputTextBox.Text = source.ToString();
            // Removing a new delegate for the same method and target detaches the one added at the
            // click.
            Session.KeyBoard.myKeyboard.CastResponse -= new DrameNex.dvGeneralEvent(DescriptionResponseCasted);
            Session.KeyBoard.Hide();
        }
    }
}

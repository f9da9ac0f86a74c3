/*
 * Edits whether the website is password protected and what the password is. SetUp fetches the
 * Website model, and every member touches it after that, so SetUp must run first. UsePassword
 * reads and writes the model's WebsitePassword.IsExist directly and raises UsePasswordChanged. The
 * two password strings stay local to the task until Validate accepts them and Commit stores the
 * password and saves the site.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.WebsiteManagement.ProtectWebsiteByPassword
{
    /// <summary>
    /// Password and ConfirmedPassword start as null and are filled only through their setters.
    /// </summary>
    public class ProtectWebsiteByPasswordTask : Task
	{
        private string password;
        private string confirmedPassword;
        private Website website;

        public event EventHandler UsePasswordChanged;

		public ProtectWebsiteByPasswordTask()
		{
            TaskTitle = "Password Protect Website";
		}

        public Website Website
        {
            get
            {
                return this.website;
            }
        }

        protected override void SetUp()
        {
            base.SetUp();

            // RequireModel's result is cast to Website. This is the only place the field is
            // assigned, so it stays null before SetUp.
            this.website = (Website)ObjectEditor.RequireModel(typeof(Website));
        }

        public string Password
        {
            get
            {
                return this.password;
            }

            set
            {
                this.password = value;
            }
        }

        /// <summary>
        /// Unlike the password fields, this flag lives on the model. Setting it changes
        /// Website.WebsitePassword at once, before any Commit.
        /// </summary>
        public bool UsePassword
        {
            get
            {
                return Website.WebsitePassword.IsExist;
            }

            set
            {
                Website.WebsitePassword.IsExist = value;
                NotifyUsePasswordChanged();
            }
        }

        public string ConfirmedPassword
        {
            get
            {
                return confirmedPassword;
            }

            set
            {
                confirmedPassword = value;
            }
        }

        /// <summary>
        /// When protection is on, the entered Password goes to SetPassword. When it is off, IsExist
        /// is cleared. Either way the whole website is saved afterwards.
        /// </summary>
        protected override void Commit()
        {
            base.Commit ();

            if (UsePassword)
            {
                website.WebsitePassword.SetPassword(Password);
            }
            else
            {
                website.WebsitePassword.IsExist = false;
            }

            website.Save();
        }

        /// <summary>
        /// The checks run in order and only while UsePassword is true. Null fields fail first, then
        /// blank or whitespace-only ones. A Password such as " abc" fails the leading-space check.
        /// Finally the two entries must match exactly, so "abc" against "ABC" fails. With
        /// protection off, only base validation runs.
        /// </summary>
        public override void Validate()
        {
            if (UsePassword)
            {
                if (Password == null || ConfirmedPassword == null)
                {
                    throw new ValidationException("Password Fields are required");
                }

                if (Password.Trim() == String.Empty || ConfirmedPassword.Trim() == String.Empty)
                {
                    throw new ValidationException("Password Fields are required");
                }

                if (Password.StartsWith(" ") || Password.EndsWith(" "))
                {
                    throw new ValidationException("Password should not be trailed or lead by spaces");
                }

                if (Password != ConfirmedPassword)
                {
                    throw new ValidationException("Passwords should match");
                }
            }

            base.Validate();            
        }

       #region Notification methods

        /// <summary>
        /// The handler is checked for null so that raising the event with no subscribers does
        /// nothing.
        /// </summary>
        protected virtual void OnUsePasswordChanged(EventArgs e) 
        {
            if (UsePasswordChanged != null)
                UsePasswordChanged(this, e);
        }

        protected void NotifyUsePasswordChanged()
        {
            OnUsePasswordChanged(EventArgs.Empty);
        }

        #endregion
    }
}

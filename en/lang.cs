/*
 * Supplies English display texts as a key-to-text dictionary, grouped for the authorization
 * window, the upload window and main-form error messages, with the name entry holding the
 * language's own display name.
 */
using System;
using System.Collections.Generic;

namespace en
{
    public class lang
    {
        /// <summary>
        /// Each call builds and returns a new dictionary, so a caller changing its copy does not
        /// affect later calls.
        /// </summary>
        public Dictionary<string, string> GetText()
        {
            
            // Dictionary.Add throws on a duplicate key, so each key may appear only once or every
            // call fails.
            Dictionary<string, string> ret = new Dictionary<string, string>();
            
            /* name */
            ret.Add("name", "English");
            
            #region greybox
                ret.Add("auth_ex", "Authorization problems");
            #endregion
            #region authorization_window
                ret.Add("login", "Login");
                ret.Add("password", "Password");
                ret.Add("signin", "Sign in");
                ret.Add("register", "Registration");
                ret.Add("exit", "Exit");
            #endregion
            #region uploadwindow
                ret.Add("signout", "Sign out");
                ret.Add("images", "My images");
            #endregion
            
            /* Main Form*/
            
            // Errors
            
            #region Main_Form
                // Upload request throw Exception
                ret.Add("upload_ex", "Can't upload picture\nPlease check later");
                // Titles pair with the message key above them; the noinet message pairs with
                // noinettitle, which has no underscore.
                ret.Add("upload_ex_title", "Network problems");
                // Incorrect user login or user password
                ret.Add("no_user", "Incorrect Login or Password");
                ret.Add("no_user_title", "Authorization problems");
                // No permissions to start app
                ret.Add("noperm", "Permissions problem, please run application with Administrators permissions");
                // No Internet Connection
                ret.Add("noinet", "Internet Connection Problem\nPlease check your connection");
                ret.Add("noinettitle", "Network problems");
            #endregion
            
            return ret;
        }
    }
}

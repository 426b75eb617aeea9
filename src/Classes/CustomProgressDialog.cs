/*
 * Keeps one shared spinner progress dialog in a static field. ShowProgressDialog creates it on
 * first use, or shows it again if it is hidden. RemoveProgressDialog clears the field so the next
 * show builds a fresh dialog with the caller's context. UpdateDialogText changes the message only
 * while a dialog is held. Exceptions from showing or dismissing are swallowed silently.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;


namespace SecureCalcAndroid.Classes
{
    public class CustomProgressDialog
    {
        static Android.App.ProgressDialog mProgressDialog;
        public static void ShowProgressDialog(Context context, String title, string msg, bool isCancelable = false)
        {
            try
            {
                // When a dialog already exists, the context, msg and isCancelable arguments are
                // ignored, so the old message stays until UpdateDialogText is called.
                if (mProgressDialog == null)
                {
                    mProgressDialog = new Android.App.ProgressDialog(context);
                    mProgressDialog.SetMessage(msg);
                    mProgressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
                    mProgressDialog.SetCancelable(isCancelable);
                    mProgressDialog.SetCanceledOnTouchOutside(false);
                    mProgressDialog.Indeterminate = true;
                    mProgressDialog.Show();
                }
                if (!mProgressDialog.IsShowing)
                {
                    mProgressDialog.Show();
                }
            }
            catch (Java.Lang.IllegalArgumentException ex)
            {
            }
            catch (Java.Lang.RuntimeException ex)
            {
            }
            catch (Exception ex)
            {
            }

        }
        public static void RemoveProgressDialog()
        {
            try
            {              
                // The reference is always cleared; the dialog is dismissed only when it is showing.
                var dialog = mProgressDialog;
                // Because the field is cleared before Dismiss, a Dismiss that throws still lets
                // the next Show create a new dialog.
                mProgressDialog = null;
                if (dialog != null && dialog.IsShowing)
                {
                    dialog.Dismiss();
                }
            }
            catch (Java.Lang.IllegalArgumentException ex)
            {
            }
            catch (Java.Lang.RuntimeException ex)
            {
            }
            catch (Exception ex)
            {
            }
        }
        public static void UpdateDialogText(String updatedMsg)
        {
            // Does nothing when no dialog is held; this method has no try block, so SetMessage
            // exceptions propagate.
            if (mProgressDialog != null)
            {
                mProgressDialog.SetMessage(updatedMsg);
            }
        }    
    }
}

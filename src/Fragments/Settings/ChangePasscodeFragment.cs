/*
 * Turns a calculator keypad into the screen for changing the app passcode. Digit, dot and negate
 * keys edit the entry string Result; operator and equals keys build and evaluate a comma-separated
 * expression in sample, so the pad still works as a calculator. Done drives the passcode steps:
 * the current passcode is checked through DecryptPassword, then a new four-digit passcode is taken
 * twice. A matching pair is saved through EncryptPassword, copied to clsGeneralOperation.password
 * and logged before the screen closes. The steps share Result, tempPassword, oldPassword and
 * isOldPasswordMatched, and every handler relies on OnCreateView having bound the views first.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using SecureCalcAndroid.Classes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace SecureCalcAndroid.Fragments.Settings
{
    /// <summary>
    /// Each new instance begins at the first step, with oldPassword "-1", tempPassword "0" and
    /// isOldPasswordMatched false.
    /// </summary>
    public class ChangePasscodeFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Result is the text being typed and is what Done checks. sample holds the pending
        /// expression as items joined by commas, such as "12,+,3". tempPassword "0" marks that no
        /// first new passcode has been taken yet. oldPassword keeps "-1" until the current passcode
        /// is verified, after which it holds that passcode so a new one can be compared against it.
        /// </summary>
        private string Result = string.Empty, sample = string.Empty, tempPassword = "0", oldPassword = "-1";
        private TextView txtResult;
        /// <summary>
        /// btnValue is the last digit key pressed and btnOperation the last operator key; both are
        /// kept only so their colours can be reset.
        /// </summary>
        private Button btnValue, btnOperation, btnEquals, btnDone, btnClear, btnNegate, btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0, btnDot;
        private Button btnPlus, btnMinus, btnMultiply, btnDivide;
        private LinearLayout Layout1, Layout2, Layout3, Layout4, Layout5;

        private string masterPassword;
        private AppPrefrences ap;
        private Activity activity;
        /// <summary>
        /// Operation is set to 1, 2, 3 or 4 for +, -, × and ÷ when an operator is chosen, and
        /// Value1 to the number entered before it.
        /// </summary>
        private int Operation;
        private double Value1;
        /// <summary>
        /// isOldPasswordMatched turns true once the current passcode is verified and stays true,
        /// which opens the new-passcode branch of OnDoneAsync. isEqualsClicked is set by equals and
        /// cleared by digit, clear, negate and operator keys; while it is true a dot starts a fresh
        /// "0." entry.
        /// </summary>
        private bool isOldPasswordMatched, isEqualsClicked;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The fragment's context is taken as its host activity; font loading, toasts and the
            // preferences helper below all use it.
            activity = Context as Activity;
            ap = new AppPrefrences(activity);
        }

        public override void OnResume()
        {
            // ShowAdsLocation.None is passed to the ads manager on every resume; the
            // null-conditional skips the call when no manager instance exists.
            AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.None);
            base.OnResume();

            // HomePageActivity.instance is used without a null check, so it must be set whenever
            // this fragment resumes or this line throws.
            HomePageActivity.instance.SetActionBarTitle("Change Passcode");
            HomePageActivity.instance.SetTitleFontSize(false);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment's container adds the returned view
            // itself.
            var view = inflater.Inflate(Resource.Layout.fragment_change_passcode, container, false);

            #region Binding Values
            btn1 = view.FindViewById<Button>(Resource.Id.btn1);
            btn2 = view.FindViewById<Button>(Resource.Id.btn2);
            btn3 = view.FindViewById<Button>(Resource.Id.btn3);
            btn4 = view.FindViewById<Button>(Resource.Id.btn4);
            btn5 = view.FindViewById<Button>(Resource.Id.btn5);
            btn6 = view.FindViewById<Button>(Resource.Id.btn6);
            btn7 = view.FindViewById<Button>(Resource.Id.btn7);
            btn8 = view.FindViewById<Button>(Resource.Id.btn8);
            btn9 = view.FindViewById<Button>(Resource.Id.btn9);
            btn0 = view.FindViewById<Button>(Resource.Id.btn0);
            btnDot = view.FindViewById<Button>(Resource.Id.btnDot);
            txtResult = view.FindViewById<TextView>(Resource.Id.txtResult);
            btnPlus = view.FindViewById<Button>(Resource.Id.btnPlus);
            btnMinus = view.FindViewById<Button>(Resource.Id.btnMinus);
            btnMultiply = view.FindViewById<Button>(Resource.Id.btnMultiply);
            btnDivide = view.FindViewById<Button>(Resource.Id.btnDivide);
            btnEquals = view.FindViewById<Button>(Resource.Id.btnEquals);
            btnClear = view.FindViewById<Button>(Resource.Id.btnClear);
            btnNegate = view.FindViewById<Button>(Resource.Id.btnNegate);
            btnDone = view.FindViewById<Button>(Resource.Id.btnDone);
            Layout1 = view.FindViewById<LinearLayout>(Resource.Id.Layout1);
            Layout2 = view.FindViewById<LinearLayout>(Resource.Id.Layout2);
            Layout3 = view.FindViewById<LinearLayout>(Resource.Id.Layout3);
            Layout4 = view.FindViewById<LinearLayout>(Resource.Id.Layout4);
            Layout5 = view.FindViewById<LinearLayout>(Resource.Id.Layout5);
            #endregion Binding Values

            #region Assigning Fonts to TextViews
            // Both typefaces are loaded from the app's assets each time the view is created; the
            // dot key keeps its default typeface since it is not in the list below.
            Typeface font = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_regular.ttf");
            Typeface fontLight = Typeface.CreateFromAsset(activity.Assets, "fonts/roboto_light.ttf");

            txtResult.SetTypeface(font, TypefaceStyle.Normal);
            btnPlus.SetTypeface(fontLight, TypefaceStyle.Normal);
            btnMinus.SetTypeface(fontLight, TypefaceStyle.Normal);
            btnMultiply.SetTypeface(fontLight, TypefaceStyle.Normal);
            btnDivide.SetTypeface(fontLight, TypefaceStyle.Normal);
            btnEquals.SetTypeface(fontLight, TypefaceStyle.Normal);
            btnClear.SetTypeface(fontLight, TypefaceStyle.Normal);
            btnNegate.SetTypeface(fontLight, TypefaceStyle.Normal);
            btnDone.SetTypeface(fontLight, TypefaceStyle.Normal);
            btn1.SetTypeface(fontLight, TypefaceStyle.Normal);
            btn2.SetTypeface(fontLight, TypefaceStyle.Normal);
            btn3.SetTypeface(fontLight, TypefaceStyle.Normal);
            btn4.SetTypeface(fontLight, TypefaceStyle.Normal);
            btn5.SetTypeface(fontLight, TypefaceStyle.Normal);
            btn6.SetTypeface(fontLight, TypefaceStyle.Normal);
            btn7.SetTypeface(fontLight, TypefaceStyle.Normal);
            btn8.SetTypeface(fontLight, TypefaceStyle.Normal);
            btn9.SetTypeface(fontLight, TypefaceStyle.Normal);
            btn0.SetTypeface(fontLight, TypefaceStyle.Normal);
            #endregion Assigning Fonts to TextViews


            #region Click Events
            // The dot shares the digit handler, which tells keys apart by the button's text.
            btn1.Click += OnSelectNumber;
            btn2.Click += OnSelectNumber;
            btn3.Click += OnSelectNumber;
            btn4.Click += OnSelectNumber;
            btn5.Click += OnSelectNumber;
            btn6.Click += OnSelectNumber;
            btn7.Click += OnSelectNumber;
            btn8.Click += OnSelectNumber;
            btn9.Click += OnSelectNumber;
            btn0.Click += OnSelectNumber;
            btnDot.Click += OnSelectNumber;

            btnPlus.Click += OnSelectOperatorAsync;
            btnMinus.Click += OnSelectOperatorAsync;
            btnMultiply.Click += OnSelectOperatorAsync;
            btnDivide.Click += OnSelectOperatorAsync;

            btnEquals.Click += OnCalculateAsync;
            btnClear.Click += OnClearAsync;
            btnNegate.Click += OnNegateClickedAsync;
            btnDone.Click += OnDoneAsync;
            #endregion

            // The display starts as a prompt rather than "0"; OnCalculateAsync compares the
            // display against this and the other prompt texts to skip calculation while one is
            // shown.
            txtResult.Text = "Enter Current Passcode";
            txtResult.Gravity = GravityFlags.Center;
            
            return view;
        }

        private async void OnDoneAsync(object sender, EventArgs e)
        {
            try
            {
                #region Animations
                btnDone.SetBackgroundColor(Color.ParseColor("#5890ff"));
                // The 100 ms delay keeps the pressed colour visible briefly before the normal key
                // colour is restored.
                await Task.Delay(100);
                btnDone.SetBackgroundColor(Color.ParseColor("#4167b2"));
                ResetAllButtonsColorToDefault();
                #endregion Animations

                // The comparison is numeric, so "0123" and "123" count as equal. Once oldPassword
                // holds the verified passcode, this rejects it when typed as the first new
                // passcode; because tempPassword must still be "0", the confirmation step never
                // lands here.
                if (Convert.ToDouble(oldPassword) == Convert.ToDouble(Result) && tempPassword == "0")
                {
                    Result = string.Empty;
                    txtResult.Text = "New Passcode Must Be Different";
                    txtResult.Gravity = GravityFlags.Center;
                    if (MainActivity.IsTablet)
                    {
                        txtResult.TextSize = 40;
                    }
                    else
                    {
                        txtResult.TextSize = 20;
                    }
                }
                else if (HomePageActivity.instance.ed.DecryptPassword(Result) && tempPassword == "0")
                {
                    // Stored as typed, leading zeros kept, as the lock and DecryptPassword take it.
                    oldPassword = Result;
                    Result = string.Empty;
                    txtResult.Text = "Enter New Passcode";
                    txtResult.Gravity = GravityFlags.Center;
                    if (MainActivity.IsTablet)
                    {
                        txtResult.TextSize = 40;
                    }
                    else
                    {
                        txtResult.TextSize = 20;
                    }
                    // From now on Done reaches the new-passcode branch, though the two checks
                    // above still run first while tempPassword is "0".
                    isOldPasswordMatched = true;
                }
                else if(isOldPasswordMatched)
                {
                    var check = Result.ToString();
                    // int.TryParse rejects decimals such as "12.5" and values outside the int
                    // range, but accepts a leading minus sign.
                    if (!int.TryParse(Result, out int t))
                    {
                        // On the confirmation step a non-integer entry is reported as a mismatch,
                        // and tempPassword keeps the first entry so only the confirmation needs
                        // retyping.
                        if (tempPassword == "0")
                        {
                            txtResult.Text = "Enter Digits Only";
                        }
                        else
                        {
                            txtResult.Text = "Passcode Doesn't Match";
                        }
                        Result = string.Empty;
                        txtResult.Gravity = GravityFlags.Center;
                        if (MainActivity.IsTablet)
                        {
                            txtResult.TextSize = 40;
                        }
                        else
                        {
                            txtResult.TextSize = 20;
                        }
                    }
                    else if (Result.Length != 4)
                    {
                        txtResult.Text = "Please Enter 4 Digits Passcode";
                        txtResult.Gravity = GravityFlags.Center;
                        if (MainActivity.IsTablet)
                        {
                            txtResult.TextSize = 40;
                        }
                        else
                        {
                            txtResult.TextSize = 20;
                        }
                        tempPassword = "0";
                        Result = string.Empty;
                    }
                    else if (Convert.ToDouble(tempPassword) != Convert.ToDouble(Result))
                    {
                        // A negative entry such as "-123" passes both checks above; it is dropped
                        // here without a message and Result is kept.
                        if (Result.Contains('-'))
                        {
                            return;
                        }
                        if (tempPassword == "0")
                        {
                            // The first new passcode is kept as typed; the next four-digit entry
                            // equal to it confirms it.
                            tempPassword = Result;
                            txtResult.Text = "Re-enter Your Passcode";
                        }
                        else
                        {
                            // tempPassword is left unchanged on a mismatch, so the user can retry
                            // just the confirmation.
                            txtResult.Text = "Passcode Doesn't Match";
                        }
                        Result = string.Empty;
                        txtResult.Gravity = GravityFlags.Center;
                        if (MainActivity.IsTablet)
                        {
                            txtResult.TextSize = 40;
                        }
                        else
                        {
                            txtResult.TextSize = 20;
                        }
                    }
                    else
                    {
                        // Reached when the confirmation equals the first entry. The new passcode
                        // is saved, the shared copy in clsGeneralOperation.password updated, a log
                        // row written, and the screen closed through the activity's back handling;
                        // an exception in any of these falls to the catch and the screen stays
                        // open.
                        HomePageActivity.instance.ed.EncryptPassword(Result);
                        clsGeneralOperation.password = this.Result;
                        MakeIntruderEntry();
                        Toast.MakeText(activity, "Passcode Changed Successfully!", ToastLength.Short).Show();
                        ((Activity)(HomePageActivity.instance)).OnBackPressed();
                    }
                }
                else
                {
                    // The typed text failed the current-passcode test before verification; the
                    // entry is cleared so the next attempt starts empty.
                    if (MainActivity.IsTablet)
                    {
                        txtResult.TextSize = 40;
                    }
                    else
                    {
                        txtResult.TextSize = 20;
                    }
                    Result = string.Empty;
                    txtResult.Text = "Incorrect Passcode, Try Again!";
                    txtResult.Gravity = GravityFlags.Center;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Records the passcode change as an IntruderLogTable row with LogType 2, the current time,
        /// zero coordinates and an empty image path. CreateTable&lt;IntruderLogTable&gt;() is
        /// called before the insert so the table exists to write to.
        /// </summary>
        private void MakeIntruderEntry()
        {
            var db = DBConnection.CreateDB();
            db.CreateTable<IntruderLogTable>();
            IntruderLogTable logTable = new IntruderLogTable()
            {
                Lat = 0,
                Long = 0,
                Date = DateTime.Now,
                LogType = 2,
                ImagePath = string.Empty
            };

            db.Insert(logTable);

            var t = db.Table<IntruderLogTable>();
            var t1 = t.Where(x => x.LogType == 1).FirstOrDefault();
        }

        /// <summary>
        /// Returns the pad to a plain calculator state: entry, expression and the equals flag are
        /// cleared and "0" is shown right-aligned at full size. The passcode step fields are
        /// untouched, so Clear wipes only what is typed, not progress through the steps.
        /// </summary>
        private async void OnClearAsync(object sender, EventArgs e)
        {
            #region Animations
            btnClear.SetBackgroundColor(Color.ParseColor("#5890ff"));
            await Task.Delay(100);
            btnClear.SetBackgroundColor(Color.ParseColor("#4167b2"));
            ResetAllButtonsColorToDefault();
            #endregion Animations

            Result = string.Empty;
            txtResult.Text = "0";
            sample = string.Empty;
            isEqualsClicked = false;
            txtResult.Gravity = GravityFlags.Right;
            if (MainActivity.IsTablet)
            {
                txtResult.TextSize = 110;
            }
            else
            {
                txtResult.TextSize = 50;
            }
        }

        /// <summary>
        /// Appends the pressed key to Result under calculator rules and redraws the display. After
        /// equals a dot starts "0."; entries stop at 15 characters; a dot on an empty entry gives
        /// "0."; a second dot is ignored; extra zeros on an all-zero entry are ignored. Example:
        /// "0", then "0" stays "0", then "7" gives "07".
        /// </summary>
        private async void OnSelectNumber(object sender, EventArgs e)
        {
            try
            {
                #region Animations
                // The type check guards the casts below; a sender that is not a Button is ignored.
                if (!(sender is Button))
                {
                    return;
                }
                (sender as Button).SetBackgroundColor(Color.ParseColor("#1b325a"));
                await Task.Delay(100);
                #endregion Animations

                // The key is read from the button's visible text, so the layout's labels must be
                // exactly "0" to "9" and ".".
                btnValue = sender as Button;
                btnValue.SetBackgroundColor(Color.ParseColor("#0f1c32"));
                ResetAllButtonsColorToDefault();

                string key = (btnValue.Text).ToString();

                // Only a dot restarts the entry after equals; a digit is appended to the shown
                // result, so "11" followed by "5" gives "115".
                if (isEqualsClicked && key == ".")
                {
                    Result = "0.";
                    if (MainActivity.IsTablet)
                    {
                        txtResult.TextSize = 110;
                    }
                    else
                    {
                        txtResult.TextSize = 50;
                    }
                }
                else if (Result.Length < 15)
                {
                    if (string.IsNullOrEmpty(Result))
                    {
                        if (key == ".")
                        {
                            Result = "0.";
                        }
                        else
                        {
                            Result = key.ToString();
                        }
                    }
                    else if (Result.Contains("."))
                    {
                        if (key != ".")
                            Result = Result + key.ToString();
                    }
                    else
                    {
                        if (!Result.All(x => x.Equals('0')) || key != "0")
                        {
                            Result = Result + key.ToString();
                        }
                    }

                    //Temporary Solution For Initial Resizing Issue
                    if (Result.Length == 1)
                    {
                        if (MainActivity.IsTablet)
                        {
                            txtResult.TextSize = 110;
                        }
                        else
                        {
                            txtResult.TextSize = 50;
                        }
                    }
                }
                else
                {
                    // When the entry is full, Result is left as it was and only the toast is
                    // shown.
                    Toast.MakeText(activity, "Maximum Number Of Digit (15) Exceeded.", ToastLength.Short).Show();
                }

                // Entries with a dot are shown raw, so trailing zeros and a lone "0." survive;
                // whole numbers are parsed and regrouped in the current culture, so "07" shows as
                // "7" and "1234567" as "1,234,567" where commas group digits.
                if (Result.Contains('.'))
                {
                    txtResult.Text = Result;
                }
                else
                {
                    txtResult.Text = String.Format("{0:n0}", Double.Parse(Result, CultureInfo.InvariantCulture));
                }
                txtResult.Gravity = GravityFlags.Right;
                // Width is measured on the raw Result, not on the grouped display. TextSize reads
                // pixels, so a too-wide entry shrinks by 30 px from the current size on each key
                // press; otherwise the size returns to 110 on tablets or 50 on phones, which the
                // setter takes in sp.
                if (IsTextLarge(txtResult, Result))
                {
                    txtResult.SetTextSize(Android.Util.ComplexUnitType.Px, txtResult.TextSize - 30);
                }
                else
                {
                    if (MainActivity.IsTablet)
                    {
                        txtResult.TextSize = 110;
                    }
                    else
                    {
                        txtResult.TextSize = 50;
                    }
                }
                isEqualsClicked = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Flips the sign of the entry and drops any pending expression. Nothing happens when
        /// Result does not parse, for example when it is empty. A nonzero value is negated through
        /// double formatting, so "0.50" becomes "-0.5"; "0" stays "0"; any other zero form toggles
        /// between "-0." and "0.".
        /// </summary>
        private async void OnNegateClickedAsync(object sender, EventArgs e)
        {
            try
            {
                #region Animations
                btnNegate.SetBackgroundColor(Color.ParseColor("#5890ff"));
                await Task.Delay(100);
                btnNegate.SetBackgroundColor(Color.ParseColor("#4167b2"));
                ResetAllButtonsColorToDefault();
                #endregion Animations


                if (double.TryParse(Result, out double value))
                {
                    txtResult.Gravity = GravityFlags.Right;

                    if (Result == "-" || Result == "0")
                    {
                        Result = "0";
                        txtResult.Text = Result;
                    }
                    else if (!string.IsNullOrEmpty(Result) && Convert.ToDouble(Result) != 0)
                    {
                        var res_neg = -1 * Convert.ToDouble(Result);
                        Result = res_neg.ToString();
                        // The negated value is shown raw, so "-1234" appears without grouping
                        // until the next digit key redraws it.
                        txtResult.Text = Result;
                    }
                    else if (!string.IsNullOrEmpty(Result) && Convert.ToDouble(Result) == 0)
                    {
                        if (Result.Contains('-'))
                        {
                            Result = "0.";
                        }
                        else
                        {
                            Result = "-0.";
                        }
                        txtResult.Text = Result;
                    }
                    if (MainActivity.IsTablet)
                    {
                        txtResult.TextSize = 110;
                    }
                    else
                    {
                        txtResult.TextSize = 50;
                    }
                    // Clearing sample means that "12", +, "3", negate, equals evaluates only "-3"
                    // rather than 12 + -3.
                    sample = string.Empty;
                    isEqualsClicked = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// True when the text, drawn with the view's current paint, is at least as wide as the
        /// view's last measured width; before the first layout that width is 0, so any text counts
        /// as large.
        /// </summary>
        private bool IsTextLarge(TextView text, string newText)
        {
            var msr = text.Paint.MeasureText(newText);

            if (msr >= text.MeasuredWidth)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Evaluates a single "a,op,b" string with the current culture; × and ÷ results are rounded
        /// to three decimals, and an unrecognised operator yields "0". A string with fewer than
        /// three items throws on spr[2].
        /// </summary>
        private string CalcResult(string sample)
        {
            string[] spr = sample.Split(',');
            double a = Convert.ToDouble(spr[0]);
            double b = Convert.ToDouble(spr[2]);
            double res = 0;

            switch (spr[1].ToString())
            {
                case "+":
                    res = a + b;
                    break;
                case "-":
                    res = a - b;
                    break;
                case "×":
                    res = Math.Round(a * b, 3);
                    break;
                case "÷":
                    res = Math.Round(a / b, 3);
                    break;
            }

            return res.ToString();
        }

        /// <summary>
        /// Moves the typed number into sample and appends the chosen operator, so "12" then + makes
        /// sample "12,+,". Returns early when Result does not parse, which also ignores a second
        /// operator pressed before any new digit.
        /// </summary>
        public async void OnSelectOperatorAsync(object sender, EventArgs e)
        {
            if (sender is Button)
            {
                if (!double.TryParse(Result, out double r))
                {
                    return;
                }

                // After equals Result holds the answer and sample is empty, so the answer becomes
                // the first item of the next expression.
                sample += Result;

                Value1 = string.IsNullOrEmpty(Result) ? -1 : Convert.ToDouble(Result);
                Result = string.Empty;
                if (btnValue != null)
                {
                    btnValue.SetBackgroundColor(Color.ParseColor("#0f1c32"));
                }
                if (btnOperation != null)
                {
                    btnOperation.SetBackgroundColor(Color.ParseColor("#4167b2"));
                }
                ResetAllButtonsColorToDefault();
                btnOperation = sender as Button;
                string temp = (btnOperation.Text).ToString();

                isEqualsClicked = false;

                // An empty last item means sample already ends with an operator, so that
                // operator's text is swapped for the new one (Replace acts on every occurrence of
                // it); an empty sample starts with the operator; otherwise ",op," follows the
                // number.
                var spr = sample.Split(',');
                if (string.IsNullOrEmpty(spr[spr.Length - 1]))
                {
                    var ind = spr.Length - 2;
                    sample = sample.Replace(spr[ind], temp);
                }
                else if (string.IsNullOrEmpty(sample))
                {
                    sample = sample + temp + ",";
                }
                else
                {
                    sample = sample + "," + temp + ",";
                }

                // The codes depend on the button labels matching exactly, including the "×" and
                // "÷" characters.
                switch (temp.ToString())
                {
                    case "+":
                        Operation = 1;
                        break;
                    case "-":
                        Operation = 2;
                        break;
                    case "×":
                        Operation = 3;
                        break;
                    case "÷":
                        Operation = 4;
                        break;
                }

                // The flash runs after the state change, so the delay does not hold back the
                // update of sample.
                btnOperation.SetBackgroundColor(Color.ParseColor("#5890ff"));
                await Task.Delay(100);
                btnOperation.SetBackgroundColor(Color.ParseColor("#4167b2"));
            }

        }

        /// <summary>
        /// Closes the expression with the current entry and evaluates it unless the display shows
        /// one of the passcode prompts. Each prompt text is listed in the check, so a new prompt
        /// must be added there too or equals will calculate over it. isEqualsClicked is set in
        /// either case.
        /// </summary>
        private async void OnCalculateAsync(object sender, EventArgs e)
        {
            #region Animations
            btnEquals.SetBackgroundColor(Color.ParseColor("#5890ff"));
            await Task.Delay(100);
            btnEquals.SetBackgroundColor(Color.ParseColor("#4167b2"));
            ResetAllButtonsColorToDefault();
            if (btnValue != null)
            {
                btnValue.SetBackgroundColor(Color.ParseColor("#0f1c32"));
            }
            #endregion Animations


            // Example: sample "12,+," with Result "3" becomes "12,+,3", which is split into
            // ["12","+","3"] and reduced to ["15"].
            sample += Result;

            if (txtResult.Text != "Enter Current Passcode" && txtResult.Text != "New Passcode Must Be Different" && txtResult.Text != "Enter New Passcode" && txtResult.Text != "Please Enter 4 Digits Passcode" && txtResult.Text != "Re-enter Your Passcode" && txtResult.Text != "Passcode Doesn't Match" && txtResult.Text != "Incorrect Passcode, Try Again!")
            {
                var items = sample.Split(',');
                List<string> list_items = new List<string>(items);

                #region Operation Order
                // Each operator is reduced over the whole list in this order: ÷, ×, −, +.
                // Subtraction runs before addition, so 10 − 2 + 3 gives 8 + 3 = 11.
                list_items = CalculateResult(list_items, "÷");

                list_items = CalculateResult(list_items, "×");

                list_items = CalculateResult(list_items, "-");

                list_items = CalculateResult(list_items, "+");
                #endregion Operation Order

                // Any count other than one means a reduction stopped early. Example: "12,+," with
                // nothing typed after the operator leaves ["12","+",""] because the empty item
                // fails to parse; the display keeps its text and Result becomes "12".
                if (list_items.Count == 1)
                {
                    // Shows "0" when the expression produced no value.
                    txtResult.Text = !string.IsNullOrEmpty(list_items.FirstOrDefault()) ? list_items.FirstOrDefault() : "0";
                }

            
                Result = !string.IsNullOrEmpty(list_items.FirstOrDefault()) ? list_items.FirstOrDefault() : "0";
                // Clearing sample lets the answer in Result start the next expression when an
                // operator is pressed.
                sample = string.Empty;
            }
            isEqualsClicked = true;
        }

        /// <summary>
        /// Reduces every occurrence of one operator in the item list, leftmost first, replacing
        /// each a, op, b triple with its result. The count is taken before the loop, so each pass
        /// removes exactly one operator. Example for "-": ["10","-","2","-","3"] becomes
        /// ["8","-","3"] and then ["5"].
        /// </summary>
        private List<string> CalculateResult(List<string> list, string op)
        {
            try
            {
                for (int i = 0, j = list.Count(x => x == op); i < j; i++)
                {
                    int index = list.IndexOf(op);
                    double first = 0, second = 0, result = 0;
                    // A "-" at the very start is read as a sign: ["-","5"] becomes ["-5"],
                    // removing two items instead of three.
                    if (index == 0 && op == "-")
                    {
                        second = -1 * Convert.ToDouble(list[index + 1], CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // The items on both sides must exist and parse; an operator at either end
                        // or an unparsable item throws, and the catch returns the list as reduced
                        // so far.
                        first = Convert.ToDouble(list[index - 1], CultureInfo.InvariantCulture);
                        second = Convert.ToDouble(list[index + 1], CultureInfo.InvariantCulture);
                    }
                    switch (op)
                    {
                        case "+":
                            result = first + second;
                            break;
                        case "-":
                            if (index == 0)
                                result = second;
                            else
                                result = first - second;
                            break;
                        case "×":
                            // Only × and ÷ are rounded to three decimals; division by zero gives
                            // an infinite or NaN double rather than throwing.
                            result = Math.Round(first * second, 3);
                            break;
                        case "÷":
                            result = Math.Round(first / second, 3);
                            break;
                    }

                    if (index > 0)
                    {
                        list.RemoveRange(index - 1, 3);
                        // Results are written with the invariant culture so later passes, which
                        // parse with the invariant culture, read them back.
                        list.Insert(index - 1, result.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        list.RemoveRange(0, 2);
                        list.Insert(0, result.ToString(CultureInfo.InvariantCulture));
                    }
                    // sample is overwritten with the latest partial result; OnCalculateAsync
                    // clears it once the calculation branch finishes.
                    sample = result.ToString();
                }
            }
            catch (Exception)
            {
            }

            return list;
        }

        /// <summary>
        /// Restores the default colour of every digit, dot, operator and action key, undoing the
        /// press flashes. The catch swallows failures such as a call made before OnCreateView has
        /// bound the buttons.
        /// </summary>
        private void ResetAllButtonsColorToDefault()
        {
            try
            {
                btn1.SetBackgroundColor(Color.ParseColor("#0f1c32"));
                btn2.SetBackgroundColor(Color.ParseColor("#0f1c32"));
                btn3.SetBackgroundColor(Color.ParseColor("#0f1c32"));
                btn4.SetBackgroundColor(Color.ParseColor("#0f1c32"));
                btn5.SetBackgroundColor(Color.ParseColor("#0f1c32"));
                btn6.SetBackgroundColor(Color.ParseColor("#0f1c32"));
                btn7.SetBackgroundColor(Color.ParseColor("#0f1c32"));
                btn8.SetBackgroundColor(Color.ParseColor("#0f1c32"));
                btn9.SetBackgroundColor(Color.ParseColor("#0f1c32"));
                btn0.SetBackgroundColor(Color.ParseColor("#0f1c32"));
                btnDot.SetBackgroundColor(Color.ParseColor("#0f1c32"));

                btnPlus.SetBackgroundColor(Color.ParseColor("#4167b2"));
                btnMinus.SetBackgroundColor(Color.ParseColor("#4167b2"));
                btnMultiply.SetBackgroundColor(Color.ParseColor("#4167b2"));
                btnDivide.SetBackgroundColor(Color.ParseColor("#4167b2"));

                btnEquals.SetBackgroundColor(Color.ParseColor("#4167b2"));
                btnClear.SetBackgroundColor(Color.ParseColor("#4167b2"));
                btnNegate.SetBackgroundColor(Color.ParseColor("#4167b2"));
                btnDone.SetBackgroundColor(Color.ParseColor("#4167b2"));
            }
            catch
            {

            }
        }
    }
}

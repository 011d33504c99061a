/*
 * Fills three text wheels with year, month and day labels that carry Korean suffixes, and keeps
 * selectedDate in step with them. Awake or SetDate prepare the label lists and start indices,
 * which Start then passes to each wheel's Setup before hooking its stop event. When any wheel
 * stops, the selected labels are parsed back to numbers. If the year or month changed, the day
 * list is rebuilt for that month's length.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DatePicker : MonoBehaviour
{
    public IPTextPicker datePicker;
    public IPTextPicker monthPicker;
    public IPTextPicker dayPicker;
    public bool initAtNow;
    public IPDatePicker.Date initDate;

    private bool _isInitialized;

    //불러올수있게 수정
    public DateTime selectedDate;

    private int initYear;
    private int initMonth;
    private int initDay;
    private int startYear = 1901;
    private int endYear = DateTime.Now.Year + 10;

    /// <summary>
    /// True while any of the three wheels is still moving.
    /// </summary>
    public bool IsMoving
    {
        get
        {
            return datePicker.IsCyclerMoving || monthPicker.IsCyclerMoving || dayPicker.IsCyclerMoving;
        }
    }

    /// <summary>
    /// Unity runs Awake before Start, so the label lists and start indices are in place when Setup
    /// is called.
    /// </summary>
    void Awake()
    {
        //초기 데이터를 셋팅해주자
        System.DateTime a = System.DateTime.Now;
        // Date class is a special data type that is used by the IPDatePicker to reset all pickers
        initDate = new IPDatePicker.Date(a.Day, a.Month, a.Year);

        // The year and day will start coming from the middle if it's an infinite cylcler
        int CyclerContentItemCount = endYear + 1 - startYear;

        List<string> dayText = new List<string>();

        for (int i = 0; i < CyclerContentItemCount + 1; i++)
        {
            // Stores the year's offset from startYear as its index, e.g. 2024 − 1901 = 123.
            if (initDate.year == startYear + i)
                initYear = i;

            dayText.Add(string.Empty + (startYear + i) + " 년");
        }

        // The day wheel first holds only as many days as the current month has, e.g. 29 labels in
        // February 2024.
        int monthOfDays = DateTime.DaysInMonth(a.Year, a.Month);

        List<string> monthText = new List<string>();

        for (int i = 1; i < 12 + 1; i++)
        {
            // Indices are zero-based, so month 3 lands at index 2; the day index follows the same
            // rule.
            if (initDate.month == i)
                initMonth = i - 1;

            monthText.Add(string.Empty + i + " 월");
        }

        List<string> dateText = new List<string>();

        for (int i = 1; i < monthOfDays + 1; i++)
        {
            if (initDate.day == i)
                initDay = i - 1;

            dateText.Add(string.Empty + i + " 일");
        }

        datePicker.labelsText = dayText;
        datePicker.initIndex = initYear;

        monthPicker.labelsText = monthText;
        monthPicker.initIndex = initMonth;

        dayPicker.labelsText = dateText;
        dayPicker.initIndex = initDay;

        selectedDate = a;
    }

    public void InputToday()
    {
        System.DateTime a = System.DateTime.Now;
        // Date class is a special data type that is used by the IPDatePicker to reset all pickers
        initDate = new IPDatePicker.Date(a.Day, a.Month, a.Year);

        // The year and day will start coming from the middle if it's an infinite cylcler
        int CyclerContentItemCount = endYear + 1 - startYear;

        // Finds the year index by the same offset search as Awake, then moves each wheel to the
        // zero-based month and day of today.
        for (int i = 0; i < CyclerContentItemCount + 1; i++)
        {
            if (initDate.year == startYear + i)
                initYear = i;
        }

        datePicker.ResetPickerAtContentIndex(initYear);
        monthPicker.ResetPickerAtContentIndex(DateTime.Now.Month - 1);
        SetSelectedDateTime(a.Year, a.Month);
        dayPicker.ResetPickerAtContentIndex(DateTime.Now.Day - 1);
    }

    //외부에서 데이터를 입력 받을때
    public void SetDate(DateTime date)
    {
        // Follows the same steps as Awake, but for the given date: the lists and start indices are
        // rebuilt and selectedDate takes that date.
        System.DateTime a = date;
        // Date class is a special data type that is used by the IPDatePicker to reset all pickers
        initDate = new IPDatePicker.Date(a.Day, a.Month, a.Year);

        // The year and day will start coming from the middle if it's an infinite cylcler
        int CyclerContentItemCount = endYear + 1 - startYear;

        List<string> dayText = new List<string>();

        for (int i = 0; i < CyclerContentItemCount + 1; i++)
        {
            if (initDate.year == startYear + i)
                initYear = i;

            dayText.Add(string.Empty + (startYear + i) + " 년");
        }

        int monthOfDays = DateTime.DaysInMonth(a.Year, a.Month);

        List<string> monthText = new List<string>();

        for (int i = 1; i < 12 + 1; i++)
        {
            if (initDate.month == i)
                initMonth = i - 1;

            monthText.Add(string.Empty + i + " 월");
        }

        List<string> dateText = new List<string>();

        for (int i = 1; i < monthOfDays + 1; i++)
        {
            if (initDate.day == i)
                initDay = i - 1;

            dateText.Add(string.Empty + i + " 일");
        }

        datePicker.labelsText = dayText;
        datePicker.initIndex = initYear;

        monthPicker.labelsText = monthText;
        monthPicker.initIndex = initMonth;

        dayPicker.labelsText = dateText;
        dayPicker.initIndex = initDay;

        selectedDate = a;
    }//public void SetDate(DateTime date)

    void Start()
    {
        // Setup reads the lists and indices that Awake or SetDate prepared, which is why it waits
        // for Start.
        datePicker.Setup();
        monthPicker.Setup();
        dayPicker.Setup();

        // All three wheels share one handler, so stopping any of them re-reads all three.
        datePicker.cycler.onCyclerStopped = new IPCycler.CyclerStoppedHandler(Delegate_Stopped);
        monthPicker.cycler.onCyclerStopped = new IPCycler.CyclerStoppedHandler(Delegate_Stopped);
        dayPicker.cycler.onCyclerStopped = new IPCycler.CyclerStoppedHandler(Delegate_Stopped);

        _isInitialized = true;
    }

    public void Delegate_Stopped()
    {
        GetSelectedDateTime();
    }

    public DateTime GetSelectedDateTime()
    {
        // Each label becomes a number again by stripping the suffix added when it was built, e.g.
        // "2024 년" becomes 2024.
        int year = int.Parse(datePicker.labelsText[datePicker.SelectedIndex].Replace(" 년", string.Empty));
        var month = int.Parse(monthPicker.labelsText[monthPicker.SelectedIndex].Replace(" 월", string.Empty));
        // The day list is refreshed before the day label is read, so the day is parsed from the
        // list for the chosen month.
        SetSelectedDateTime(year, month);

        var day = int.Parse(dayPicker.labelsText[dayPicker.SelectedIndex].Replace(" 일", string.Empty));

        DateTime currentDatetime = new DateTime(year, month, day);

        selectedDate = currentDatetime;

        return currentDatetime;
    }

    public void SetSelectedDateTime(int year, int month)
    {
        // The check compares against the last stored date, so the list is rebuilt only when the
        // year or month actually changed.
        if (selectedDate.Month != month || selectedDate.Year != year)
        {
            var monthOfDays = DateTime.DaysInMonth(year, month);
            // The old position is kept so the same day number can stay selected.
            int index = dayPicker.SelectedIndex;

            dayPicker.labelsText.Clear();

            for (int i = 1; i < monthOfDays + 1; i++)
            {
                dayPicker.labelsText.Add(string.Empty + i + " 일");
            }

            //Check for overflow and setup the new day text list and index.
            if (index >= dayPicker.labelsText.Count)
            {
                // Example: moving from the 31st to a 30-day month leaves index 30 past the end
                // (count 30), so the wheel falls back to index 0, the 1st.
                dayPicker.ResetPickerAtContentIndex(0);
            }
            else {
                dayPicker.ResetPickerAtContentIndex(index);
            }
        }
    }
}

// Stand-in for IPDatePicker, the picker plugin's date wheel set. The game only uses its Date type (day, month,
// year) to carry a starting date.
using System;
using UnityEngine;

public class IPDatePicker : MonoBehaviour {
    [Serializable]
    public class Date {
        public int day;
        public int month;
        public int year;

        public Date(int day, int month, int year) {
            this.day = day;
            this.month = month;
            this.year = year;
        }
    }
}

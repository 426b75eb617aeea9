/*
 * sqlite-net row of the intruder log: an auto-incremented key stored in column '_Id', a location,
 * a time, an image path and a log type.
 */
using System;
using SQLite;

namespace SecureCalcAndroid.Classes
{
    public class IntruderLogTable
    {
        [PrimaryKey, AutoIncrement, Column("_Id")]
        public int Id { get; set; }
        public double Lat { get; set; }
        public double Long { get; set; }
        public DateTime Date { get; set; }

        public string ImagePath { get; set; }
        public int LogType { get; set; }
    }
}

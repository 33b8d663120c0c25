/*
 * Groups enums for tree item kinds, file name suffix styles, and the view a filter dialog is
 * opened from, each with explicit numeric values.
 */
using System.Windows.Controls;

namespace BravaVia
{
    public static class Enums
    {
        public enum ObjectType
        {
            MyComputer = 0,
            DiskDrive = 1,
            Directory = 2,
            File = 3,
        }
        public enum FILENAME_SUFFIX_TYPES
        {
            DATE_STAMP = 0, 
            SEQUENTIAL_NUMBER = 1
        }
        public enum FILTER_DIALOG_TYPE
        {
            FROM_DASHBOARD = 0,
            FROM_HISTORY = 1,
            FROM_SUBSCRIPTIONS = 2
        }

    }

}

/*
 * Tests one cell value against a comparison held in a GridCondition: an operator, one or two
 * bounds and a target column name. The value is compared with the bounds by a culture-aware
 * Comparer, and the result is a plain yes or no. gdvGridView keeps these objects in a list and,
 * while painting a row, applies the style of a matching condition to it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace BaseControlLib
{
    public enum Condition
    {

        Between,
        Equal,
        Greater,
        GreaterOrEqual,
        Less,
        LessOrEqual,
        NotBetween,
        NotEqual
    }

    public class GridCondition
    {
        public Condition m_Condition;
        /// <summary>
        /// m_value2 is read only by Between and NotBetween.
        /// </summary>
        public object m_value1, m_value2;
        public DataGridViewCellStyle m_DefaultStyle;
        public string m_ColName = "";
        /// <summary>
        /// Two strings are compared by French culture rules; other values go through their own
        /// IComparable, so mixing types, such as an int and a string, throws.
        /// </summary>
        Comparer comparer;
        public GridCondition()
        {
            m_DefaultStyle = new DataGridViewCellStyle();
            comparer = new Comparer(new System.Globalization.CultureInfo("fr-FR"));
        }
        public GridCondition(Condition condition, string col_name, object value1, object value2)
        {
            m_Condition = condition;
            m_DefaultStyle = new DataGridViewCellStyle();
            comparer = new Comparer(new System.Globalization.CultureInfo("fr-FR"));
            m_value1 = value1;
            m_value2 = value2;
            m_ColName = col_name;
        }

        /// <summary>
        /// Tells whether the value meets the condition. Greater, GreaterOrEqual, Less and LessOrEqual
        /// compare it with m_value1; NotEqual and NotBetween are the opposites of Equal and Between.
        /// </summary>
        public bool GetValueCondition(object value)
        {
            bool bRet = false;
            // A database null gives false for every condition, NotEqual and NotBetween included.
            if (value == DBNull.Value) return bRet;
            try
            {
                switch (m_Condition)
                {
                    case Condition.Equal:
                        bRet = (comparer.Compare(value, m_value1) == 0);
                        break;
                    case Condition.Between:
                        // Both bounds are excluded: with m_value1 10 and m_value2 20, a value of
                        // 15 passes but 10 and 20 fail, and NotBetween is true for those two.
                        bRet = (comparer.Compare(value, m_value1) > 0 && comparer.Compare(value, m_value2) < 0);
                        break;
                    case Condition.NotBetween:
                        bRet = !(comparer.Compare(value, m_value1) > 0 && comparer.Compare(value, m_value2) < 0);
                        break;
                    case Condition.NotEqual:
                        bRet = (comparer.Compare(value, m_value1) != 0);
                        break;
                    case Condition.Greater:
                        bRet = (comparer.Compare(value, m_value1) > 0);
                        break;
                    case Condition.GreaterOrEqual:
                        bRet = (comparer.Compare(value, m_value1) >= 0);
                        break;
                    case Condition.Less:
                        bRet = (comparer.Compare(value, m_value1) < 0);
                        break;
                    case Condition.LessOrEqual:
                        bRet = (comparer.Compare(value, m_value1) <= 0);
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failed comparison is shown to the user and then passed on to the caller.
                MessageBox.Show(ex.Message);
                throw ex;
            }
            return bRet;
        }

    }
}

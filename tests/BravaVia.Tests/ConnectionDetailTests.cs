/*
 * Checks by reflection that every writable property of ConnectionDetail, apart from the
 * lastSave... ones, raises PropertyChanged once with its own name and stays silent when set again
 * to the same value. Each property gets a fresh ConnectionDetail, so events from one property
 * can't leak into another's list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace BravaVia.Tests
{
    public class ConnectionDetailTests
    {
        static object NewValue(Type pvType)
        {
            if (pvType == typeof(string)) return "x";
            if (pvType == typeof(bool)) return true;
            if (pvType == typeof(DateTime)) return new DateTime(2026, 8, 1);
            // Numeric value types get 1 converted to their own type, so a long property gets 1L
            // and a byte property gets (byte)1.
            if (pvType.IsValueType) return Convert.ChangeType(1, pvType);
            return Activator.CreateInstance(pvType);
        }

        [Fact]
        public void SetterNotifiesOnceWithItsOwnNameAndNotForTheSameValue()
        {
            foreach (PropertyInfo property in typeof(ConnectionDetail).GetProperties())
            {
                // The lastSave... setters store without notifying, as their comment says.
                if (!property.CanWrite || property.Name.StartsWith("lastSave"))
                {
                    continue;
                }

                var connection = new ConnectionDetail();
                var raised = new List<string>();
                connection.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
                object value = NewValue(property.PropertyType);

                property.SetValue(connection, value);
                // The second set repeats the same value, so it must raise nothing and leave
                // exactly one name in raised.
                property.SetValue(connection, value);

                Assert.Equal(new[] { property.Name }, raised);
            }
        }
    }
}

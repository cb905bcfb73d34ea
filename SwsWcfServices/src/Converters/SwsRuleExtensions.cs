using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using SwsCommon.DataContracts;
using SwsWcfServices.DBModels;

namespace SwsWcfServices.Converters
{
    /// <summary>
    /// Converts rules between database rows, data contracts and the binary layout the driver
    /// expects.
    /// </summary>
    internal static class SwsRuleExtensions
    {
        #region Public methods

        /// <summary>
        ///     Converts Database Rule object to data Contract Rule object
        /// </summary>
        /// <param name="swsDbRule"> Rule from Database</param>
        /// <returns>Rule</returns>
        public static SwsRule ToDataContract(this DbRule swsDbRule)
        {
            // The database keeps the 64 weights as 256 hex digits, four digits for each weight, so
            // a shorter string throws.
            var weights = new ushort[64];

            for (var i = 0; i < 64; i++)
            {
                // Weight i is taken from characters 4i to 4i+3; for example "01F4" gives 500.
                var hexString = swsDbRule.Weights.Substring(i * 4, 4);
                weights[i] = Convert.ToUInt16(hexString, 16);
            }

            var swsRule = new SwsRule
            {
                RecordId = swsDbRule.Id,
                dwRuleTypeId = (uint) swsDbRule.RuleTypeId,
                dwSessionId = (uint) swsDbRule.SessionId,
                Weights = weights,
                abActions = swsDbRule.Actions,
                wszObjectName = swsDbRule.ObjectName,
                RuleGroupId = swsDbRule.DbRuleGroupId
            };

            return swsRule;
        }

        /// <summary>
        ///     Converts data contract Rule object to Database Rule object
        /// </summary>
        /// <param name="swsRule"> Rule</param>
        /// <returns>Database Rule</returns>
        public static DbRule ToDbRule(this SwsRule swsRule)
        {
            // Builds the 4-digit hex form that ToDataContract reads back, so 500 becomes "01F4".
            var weights = "";

            foreach (var weight in swsRule.Weights)
            {
                weights += weight.ToString("X4");
            }


            var swsDbRule = new DbRule
            {
                SessionId = swsRule.dwSessionId,
                RuleTypeId = swsRule.dwRuleTypeId,
                Weights = weights,
                Actions = swsRule.abActions,
                ObjectName = swsRule.wszObjectName,
                DbRuleGroupId = swsRule.RuleGroupId
            };

            return swsDbRule;
        }

        /// <summary>
        ///     Converts data contract Rule to byte array
        /// </summary>
        /// <param name="swsRule"> rule</param>
        /// <returns>byte array</returns>
        public static byte[] ToByteArray(this SwsRule swsRule)
        {
            // Object name size in bytes: two bytes for each UTF-16 character, and zero for a null
            // or empty name.
            var objectNameLength = 0;
            if (!string.IsNullOrEmpty(swsRule.wszObjectName))
                objectNameLength = swsRule.wszObjectName.Length * 2;

            // 4 bytes (Uint) - rule type id
            // 4 bytes (Uint) - session id
            // 64 bytes - bytes of actions
            // 128 bytes - 64 WORDs of weights of actions
            // object name in upper case (UTF-16) followed by 2 terminating null bytes
            var length = 4 + 4 + 64 + 128 + 2;

            // object class or structure -> byte array
            if (!string.IsNullOrEmpty(swsRule.wszObjectName))
                length +=
                    objectNameLength; // 2 bytes per character of the object name
            // Fixed part of 200 bytes plus a 2-byte terminator; a 3-character name gives 200 + 2 +
            // 6 = 208 bytes.
            var arr = new byte[length];

            // clear array
            Array.Clear(arr, 0, arr.Length);
            var pointer = Marshal.AllocHGlobal(length);

            try
            {
                // Offset 0 holds the rule type id and offset 4 holds the session id.
                var bytes = BitConverter.GetBytes(swsRule.dwRuleTypeId);
                Marshal.Copy(bytes, 0, pointer, bytes.Length);
                bytes = BitConverter.GetBytes(swsRule.dwSessionId);
                Marshal.Copy(bytes, 0, pointer + 4, bytes.Length);


                // Actions begin at offset 8; the layout reserves 64 bytes for them.
                Marshal.Copy(swsRule.abActions, 0, pointer + 8, swsRule.abActions.Length);
                // Each weight is written as 2 bytes starting at offset 72, so weight i lands at 72 +
                // 2i.
                for (var i = 0; i < swsRule.Weights.Length; i++)
                {
                    bytes = BitConverter.GetBytes(swsRule.Weights[i]);
                    Marshal.Copy(bytes, 0, pointer + 8 + 64 + i * 2, 2);
                }

                // copy sub string:
                var objectArray = new byte[0];

                // The driver receives the name in upper case, starting at offset 200.
                if (!string.IsNullOrEmpty(swsRule.wszObjectName))
                    objectArray = Encoding.Unicode.GetBytes(swsRule.wszObjectName.ToUpper());
                // Two zero bytes make the UTF-16 null terminator, even when the name is empty.
                objectArray = objectArray.Append((byte) 0).ToArray();
                objectArray = objectArray.Append((byte) 0).ToArray();
                Marshal.Copy(objectArray, 0, pointer + 8 + 64 + 128, objectArray.Length);

                // "memcpy" to created byte array
                Marshal.Copy(pointer, arr, 0, length);
            }
            finally
            {
                // free unmanaged memory
                Marshal.FreeHGlobal(pointer);
            }
            return arr;
        }

        #endregion
    }
}

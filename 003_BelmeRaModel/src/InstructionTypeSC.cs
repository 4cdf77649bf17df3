/*
 * An instruction type as lists show it: its code (an Instructions value, -1 for none chosen) and its
 * text.
 */
using System;
using BelmeRa.Model.Masters;

namespace BelmeRa.Model
{
    public class InstructionTypeSC : ModelBase<InstructionTypeSC>
    {
        private int _Code; public int Code { get { return _Code; } set { SetValue(ref _Code, value, nameof(Code)); } }
        private string _DisplayString; public string DisplayString { get { return _DisplayString; } set { SetValue(ref _DisplayString, value, nameof(DisplayString)); } }

        /// <summary>
        /// The code of the Instructions value named vName, case aside (an instruction category's
        /// description without spaces and hyphens, e.g. "OnMarket"); 0 (ALL) for a name that is none.
        /// </summary>
        public static int GetInstructionCode(string vName)
        {
            Instructions vInstruction;
            if (!string.IsNullOrEmpty(vName) && Enum.TryParse(vName, true, out vInstruction) && Enum.IsDefined(typeof(Instructions), vInstruction))
                return (int)vInstruction;
            return (int)Instructions.ALL;
        }

        /// <summary>
        /// The Instructions value whose code is vCode (e.g. an instruction book's file type);
        /// ALL for a code that is none.
        /// </summary>
        public static Instructions GetInstructionType(int vCode)
        {
            return Enum.IsDefined(typeof(Instructions), vCode) ? (Instructions)vCode : Instructions.ALL;
        }
    }
}

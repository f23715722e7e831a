using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using System;

namespace KnowledgeManager.PL.Patterns.MetaProperties.MetaPropertiesAttrValue
{
    /// <summary>
    /// Class to store information of operators and values of the componenets in a MetaProperty
    /// </summary>
    internal class ValueAndOperator
    {
        #region Private Attributes

        /// <summary>
        /// Every field is set once in the constructor and has no setter, so an instance is
        /// read-only after construction; build a new one to change the operator or value.
        /// </summary>
        private CAKEOperation _OperationType;
        private METAPROPERTIESIndexValueType _ValueType;
        private RangeType _Range_LeftType;
        /// <summary>
        /// Range bounds are nullable so a side can be left without a number; callers read them only
        /// when the value type is a range.
        /// </summary>
        private double? _Range_LeftValue;
        private RangeType _Range_RightType;
        private double? _Range_RightValue;
        private String _ValueAsString;
        private Term _ValueAsTerm;
        private SlotRestrictionSetup _ValueAsSlot;

        #endregion

        #region Public Attributes

        public CAKEOperation OperationType { get { return _OperationType; } }
        public METAPROPERTIESIndexValueType ValueType { get { return _ValueType; } }
        public RangeType Range_LeftType { get { return _Range_LeftType; } }
        public double? Range_LeftValue { get { return _Range_LeftValue; } }
        public RangeType Range_RightType { get { return _Range_RightType; } }
        public double? Range_RightValue { get { return _Range_RightValue; } }
        public String ValueAsString { get { return _ValueAsString; } }
        public Term ValueAsTerm { get { return _ValueAsTerm; } }
        public SlotRestrictionSetup ValueAsSlot { get { return _ValueAsSlot; } }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor of ValueAndOperator class
        /// </summary>
        /// <param name="OperationType">type of operator</param>
        /// <param name="ValueType">type of value</param>
        /// <param name="ValueAsTerm">Value as Term if this is the value of the component</param>
        /// <param name="ValueAsString">Value as string if this is the value of the component</param>
        /// <param name="ValueAsSlot">Value as slot if this is the value of the component</param>
        /// <param name="Range_LeftType">left type of value when the type of value is range</param>
        /// <param name="Range_LeftValue">left value when the type of value is range</param>
        /// <param name="Range_RightValue">right value when the type of value is range</param>
        /// <param name="Range_RightType">right type of value when the type of value is range</param>
        public ValueAndOperator(CAKEOperation OperationType, METAPROPERTIESIndexValueType ValueType, Term ValueAsTerm, String ValueAsString, SlotRestrictionSetup ValueAsSlot,
                                RangeType Range_LeftType, double? Range_LeftValue, double? Range_RightValue, RangeType Range_RightType)
        {
            // The constructor takes the right value before the right type, the reverse of the left
            // pair, so positional callers must keep that order or the two right-side arguments
            // swap silently.
            this._OperationType = OperationType;
            this._ValueType = ValueType;
            this._Range_LeftType = Range_LeftType;
            this._Range_LeftValue = Range_LeftValue;
            this._Range_RightValue = Range_RightValue;
            this._Range_RightType = Range_RightType;
            // Term, string and slot values are stored as given with no check that only one is set;
            // the value type tells the reader which one applies.
            this._ValueAsString = ValueAsString;
            this._ValueAsTerm = ValueAsTerm;
            this._ValueAsSlot = ValueAsSlot;
        }


        #endregion
    }
}

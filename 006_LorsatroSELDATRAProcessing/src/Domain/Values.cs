using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Processing;

namespace Lorsatro.SELDATRA.Processing.Domain
{
    /// <summary>
    /// A cell value of a work item. Two values are equal when they hold the same value, which is
    /// what a field compares to tell whether its current value was changed.
    /// </summary>
    [ComVisible(false)]
    public abstract class ValueBase<T> : ICloneable
    {
        protected ValueBase(T value)
        {
            Value = value;
        }

        public T Value { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            var other = obj as ValueBase<T>;
            return other != null && Equals(Value, other.Value);
        }

        public override int GetHashCode()
        {
            return Equals(Value, default(T)) ? 0 : Value.GetHashCode();
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class StringValue : ValueBase<string>, IStringValue
    {
        public StringValue(string value) : base(value)
        {
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class IntegerValue : ValueBase<int>, IIntegerValue
    {
        public IntegerValue(int value) : base(value)
        {
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class WorkItemTypeValue : ValueBase<ComWorkItemType>, IWorkItemTypeValue
    {
        public WorkItemTypeValue(ComWorkItemType value) : base(value)
        {
        }
    }

    /// <summary>
    /// The parent of a work item; null for the root.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class GroupItemValue : ValueBase<ComGroupItemBase>, IGroupItemValue
    {
        public GroupItemValue(ComGroupItemBase value) : base(value)
        {
        }

        IGroupItem IGroupItemValue.Value
        {
            get { return Value; }
        }

        IGroupItem IValue<IGroupItem>.Value
        {
            get { return Value; }
        }
    }

    /// <summary>
    /// A quantity, unit price or amount; Formula is set when the tender file gave one.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComNumericValue : ValueBase<double>, INumericValue
    {
        public ComNumericValue(double value, ComFormula formula) : base(value)
        {
            Formula = formula;
        }

        public bool IsFormula
        {
            get { return Formula != null; }
        }

        public ComFormula Formula { get; private set; }

        IFormula INumericValue.Formula
        {
            get { return Formula; }
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComFormula : IFormula
    {
        public ComFormula(string definition)
        {
            Definition = definition;
        }

        public string Definition { get; private set; }
    }
}

/*
 * Holds a work item's price number as a string value with a current and an original state, both
 * kept in WorkItemFieldBase. It is exposed to COM under a fixed GUID with no class interface, so
 * COM clients see it only through IWorkItemPriceNumber and IWorkItemField. Both interfaces forward
 * Current and Original to the same base members.
 */
using System;
using Lorsatro.SELDATRA.API.Processing;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Processing.Domain
{
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("68a030cb-f3bc-498a-b403-6e66531a6b43")]
  public class WorkItemPriceNumberField: WorkItemFieldBase<StringValue>, IWorkItemPriceNumber, IWorkItemField<IStringValue>
  {
    #region IWorkItemPriceNumber Members

    IStringValue IWorkItemPriceNumber.Current
    {
      get { return this.Current; }
    }

    IStringValue IWorkItemPriceNumber.Original
    {
      get { return this.Original; }
    }

    #endregion

    #region COM interface members

    public WorkItemPriceNumberField(string priceNumber): base(new StringValue(priceNumber))
    {
      
    }

    /// <summary>
    /// Clone is the only caller of this private constructor. Copying is left to the base class
    /// constructor.
    /// </summary>
    WorkItemPriceNumberField(WorkItemPriceNumberField source): base(source)
    {

    }

    public WorkItemPriceNumberField Clone()
    {
      return new WorkItemPriceNumberField(this);
    }

    #endregion

    #region IWorkItemField Members

    /// <summary>
    /// IWorkItemPriceNumber and this interface each need their own explicit Current and Original,
    /// even though both return the same base values.
    /// </summary>
    IStringValue IWorkItemField<IStringValue>.Current
    {
      get { return this.Current; }
    }

    IStringValue IWorkItemField<IStringValue>.Original
    {
      get { return this.Original; }
    }

    #endregion
  }
}

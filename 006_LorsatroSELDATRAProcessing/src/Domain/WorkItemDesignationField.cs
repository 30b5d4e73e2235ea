/*
 * Holds a work item's designation as a string value with a current and an original state, both
 * kept in WorkItemFieldBase. The fixed GUID and ClassInterfaceType.None mean COM clients reach the
 * class only through the interfaces it implements. Each interface's Current and Original forward
 * to the base members, so every view reports the same state.
 */
using System;
using Lorsatro.SELDATRA.API.Processing;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Processing.Domain
{
  [Guid("d801f815-890b-48cf-8519-619c52c7846b")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class WorkItemDesignationField: WorkItemFieldBase<StringValue>, IWorkItemDesignation, IWorkItemField<IStringValue>
  {
    #region IWorkItemDesignation Members

    IStringValue IWorkItemDesignation.Current
    {
      get { return this.Current; }
    }

    IStringValue IWorkItemDesignation.Original
    {
      get { return this.Original; }
    }

    #endregion

    #region COM interface members

    public WorkItemDesignationField(string designation): base(new StringValue(designation))
    {      
    }

    /// <summary>
    /// The copy constructor is private and only reachable through Clone. It passes the source to
    /// the base copy constructor, which decides how the values are carried over.
    /// </summary>
    WorkItemDesignationField(WorkItemDesignationField source): base(source)
    {
    }

    /// <summary>
    /// Clone returns the concrete type, so callers need no cast.
    /// </summary>
    public WorkItemDesignationField Clone()
    {
      return new WorkItemDesignationField(this);
    }    

    #endregion

    #region IWorkItemField Members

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

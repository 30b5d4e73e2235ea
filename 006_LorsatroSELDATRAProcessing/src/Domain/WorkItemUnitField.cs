using System;
using Lorsatro.SELDATRA.API.Processing;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Processing.Domain
{
    /// <summary>
    /// Décrit un champ unité d'oeuvre d'une ligne de prix.
    /// </summary>
    [Guid("e44eab5d-3b76-45bb-a547-241f46f63c73")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class WorkItemUnitField : WorkItemFieldBase<StringValue>, IWorkItemUnit, IWorkItemField<IStringValue>
    {
        #region Constructors

        /// <summary>
        /// Permet de créer une unité d'oeuvre avec une valeur.
        /// </summary>
        /// <param name="unit">La valeur de l'unité d'oeuvre.</param>
        public WorkItemUnitField(string unit)
            : base(new StringValue(unit))
        {
        }

        /// <summary>
        /// Constructeur par recopie.
        /// </summary>
        /// <param name="source">L'unité d'oeuvre à recopier.</param>
        private WorkItemUnitField(WorkItemUnitField source)
            : base(source)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clone l'unité d'oeuvre.
        /// </summary>
        /// <returns>Le clone de l'unité d'oeuvre.</returns>
        public WorkItemUnitField Clone()
        {
            // Copies through the private copy constructor so that the clone carries both the
            // current and the original unit values, not only the current one.
            return new WorkItemUnitField(this);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// La valeur courante de l'unité d'oeuvre.
        /// </summary>
        IStringValue IWorkItemField<IStringValue>.Current
        {
            // Explicit implementation: callers that see the field as IWorkItemField<IStringValue>
            // get the current StringValue from the base class.
            get { return base.Current; }
        }

        /// <summary>
        /// La valeur originale de l'unité d'oeuvre.
        /// </summary>
        IStringValue IWorkItemField<IStringValue>.Original
        {
            // Returns the original unit value kept by the base class, so callers can compare it
            // with Current to see whether the unit was changed.
            get { return base.Original; }
        }

        /// <summary>
        /// La valeur courante de l'unité d'oeuvre.
        /// </summary>
        IStringValue IWorkItemUnit.Current
        {
            get
            {
                // IWorkItemUnit exposes the same current value as IWorkItemField<IStringValue>, so
                // both interfaces always report one value.
                return this.Current;
            }
        }

        /// <summary>
        /// La valeur originale de l'unité d'oeuvre.
        /// </summary>
        IStringValue IWorkItemUnit.Original
        {
            get
            {
                // This is the same original value that IWorkItemField<IStringValue>.Original
                // returns.
                return this.Original;
            }
        }

        #endregion
    }
}

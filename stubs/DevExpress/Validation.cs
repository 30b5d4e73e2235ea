// Stand-in for DevExpress.XtraEditors.DXErrorProvider: a validation provider built on ErrorProvider that
// checks each control's rule and shows the rule's error text beside the controls that fail it.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
	public enum ConditionOperator { None, IsNotBlank }

	public enum ErrorType { Default, Critical }

	public class ConditionValidationRule
	{
		public ConditionOperator ConditionOperator { get; set; }
		public string ErrorText { get; set; }
		public ErrorType ErrorType { get; set; }

		internal bool Validate(Control control)
		{
			return ConditionOperator != ConditionOperator.IsNotBlank || !string.IsNullOrWhiteSpace(control.Text);
		}
	}

	public class DXValidationProvider : ErrorProvider, ISupportInitialize
	{
		private readonly Dictionary<Control, ConditionValidationRule> _rules = new Dictionary<Control, ConditionValidationRule>();

		public DXValidationProvider(IContainer container) : base(container)
		{
		}

		public void SetValidationRule(Control control, ConditionValidationRule rule)
		{
			_rules[control] = rule;
		}

		/// <summary>Checks every rule; true when all pass. Failing controls get their rule's error text.</summary>
		public bool Validate()
		{
			bool valid = true;
			foreach (var pair in _rules)
			{
				bool ok = pair.Value.Validate(pair.Key);
				SetError(pair.Key, ok ? string.Empty : pair.Value.ErrorText);
				valid &= ok;
			}
			return valid;
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}

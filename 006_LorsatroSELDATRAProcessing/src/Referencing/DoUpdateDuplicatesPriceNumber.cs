using System;
using System.Collections.Generic;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.SELDATRA.Processing.Editor;

namespace Lorsatro.SELDATRA.Processing.Referencing
{
	/// <summary>
	/// Traite l'import via le protocole <see cref="IChangeProvider"/>
	/// Uniquement dans les cas pratiques ne nécessitant pas de lancer une vérification du BOQ
	/// </summary>
	internal class DoUpdateDuplicatesPriceNumber : IChangeProvider
	{
		private readonly IWorkItemEditorFactory _factory;
		private readonly IProcessingAppConfig _config;
		private IList<String> _priceNumbers;
		private int _maxLength;

		public DoUpdateDuplicatesPriceNumber(IWorkItemEditorFactory factory, IProcessingAppConfig config)
		{
			_factory = factory;
			_config = config;
			
		}

		public void Process(IEnumerable<IPriceItem> priceItems)
		{
			// Renumbering only happens when UnitPriceAllowLinks is One. Any other mode leaves
			// every price number as it is.
			if (_config.UnitPriceAllowLinks != AllowLinksMode.One)
			{
				return;
			}
			// Reset on each call so that numbers from an earlier run are not counted as taken.
			_priceNumbers = new List<string>();
			_maxLength = _config.PriceNumberMaxLength;
			foreach (var priceItem in priceItems)
			{
				DoFormat(priceItem);
				// Saved after DoFormat, so each later item is checked against the numbers already
				// assigned in this pass, in input order.
				SavePriceNumber(priceItem.PriceNumber.Current.Value);
			}
		}

		/// <summary>
		/// Sauvegarde le numéro de prix
		/// </summary>
		/// <param name="value"></param>
		private void SavePriceNumber(String value)
		{
			_priceNumbers.Add(value);
		}



		/// <summary>
		/// Procède au formattage du priceItem.
		/// </summary>
		/// <param name="priceItem"></param>
		protected bool DoFormat(IPriceItem priceItem)
		{
			if (priceItem.IsDuplicated)
			{
				// A duplicate with no reference, or one already matching its reference, is left
				// unchanged.
				if (priceItem.ReferenceItem == null || priceItem.PriceNumber.Current.Value == priceItem.ReferenceItem.PriceNumber.Current.Value)
				{
					return false;
				}
				// A duplicate takes its reference's number without the uniqueness check that
				// unique items go through.
				SetPriceNumber(priceItem, priceItem.ReferenceItem.PriceNumber.Current.Value);
				return true;
			}

			var newValue = priceItem.PriceNumber.Current.Value;
			int index = 0;
			// Si Il faut trouver un nouveau PriceNumber.
			while (IsPriceNumberAlreadyUsed(newValue))
			{
				// Tries _1, _2 and so on until a free number is found. Example with max length 6:
				// "ABCDE" is taken, so "ABCDE_1" (7 characters) is cut to "ABCD_1". A max length
				// of 0 or less disables truncation.
				index++;
				// The suffix is always built from the original value, never from the previous
				// candidate.
				var suffix = String.Format("_{0}", index);
				newValue = priceItem.PriceNumber.Current.Value + suffix;
				if (_maxLength > 0 && newValue.Length > _maxLength)
				{
					String priceNumberTronque = priceItem.PriceNumber.Current.Value.Remove(_maxLength - suffix.Length);
					newValue = priceNumberTronque + suffix;
				}
			}
			// Si priceitem est à jour
			if (newValue == priceItem.PriceNumber.Current.Value)
			{
				return false;
			}

			SetPriceNumber(priceItem, newValue);
			return true;
		}




		/// <summary>
		/// Vérifie si la valeur passé en paramètre est déjà utilisé.
		/// </summary>
		/// <param name="newPriceNumber"></param>
		/// <returns></returns>
		private bool IsPriceNumberAlreadyUsed(String newPriceNumber)
		{
			return _priceNumbers.Contains(newPriceNumber);
		}

		private void SetPriceNumber(IPriceItem priceItem, String newPriceNumber)
		{
			IWorkItemEditor editor = _factory.EditWorkItem();
			editor.SetPriceNumber(priceItem, newPriceNumber, this);
		}

        public string Name
        {
            get { return "Numéro de prix : Modification pour gestion des liaisons"; }
        }
	}
}

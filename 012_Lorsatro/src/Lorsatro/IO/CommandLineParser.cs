using System;
using System.Collections.Generic;

namespace Lorsatro.IO
{
	/// <summary>
	/// Reads arguments shaped like "/name:value". The name is matched without regard to case.
	/// </summary>
	public class CommandLineParser
	{
		#region Private Fields

		private readonly string[] _args;

		#endregion

		#region Constructors / Deconstructors

		/// <summary>
		/// Instantiate a new <see cref="CommandLineParser"/> !
		/// </summary>
		/// <param name="args">Arguments pass to the command line !</param>
		public CommandLineParser(string[] args)
		{
			_args = Enforce.NotNull(args);
			ArgumentPrefix = '/';
			ValuePrefix = ':';
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Caractère représentant le début d'un argument passé sur la ligne de commande ! Par défaut "/".
		/// </summary>
		public char ArgumentPrefix { get; set; }

		/// <summary>
		/// Caractère représentant le début d'une valeur pour un argument passé sur la ligne de commande ! Par défaut ":".
		/// </summary>
		public char ValuePrefix { get; set; }

		#endregion

		#region Public Methods

		/// <summary>
		/// Supprime les quotes au début et à la fin d'une chaîne de caractères ! (sinon renvoi la chaîne simple).
		/// </summary>
		/// <param name="value">Valeur formaté !</param>
		/// <returns>Retourne la valeur sans les quotes (si disponible) au début et à la fin de la valeur !</returns>
		public static string RemoveSurroundingQuotes(string value)
		{
			if (value != null && value.StartsWith("\"") && value.EndsWith("\""))
			{
				// Removes exactly one pair of quotes: "\"a b\"" becomes "a b".
				value = value.Substring("\"".Length, value.Length - "\"".Length * 2);
			}
			return value;
		}

		/// <summary>
		/// Recupère la valeur associée à l'argument passé en paramètre !
		/// </summary>
		/// 
		/// <param name="argName">Argument name (without '/' or '-' !).</param>
		/// <param name="defaultValue">Valeur par défaut à retourner si l'agument n'est pas trouvé dans la liste d'arguments !</param>
		/// 
		/// <returns>Argument value !</returns>
		public string GetArgumentValue(string argName, string defaultValue)
		{
			// default value !
			var value = null as string;

			// The default is used only when the argument is absent. "/name:" still returns an
			// empty string.
			if (!InternalGetArgumentValue(argName, ref value))
			{
				value = defaultValue;
			}

			return value;
		}

		/// <summary>
		/// Recupère la valeur associée à l'argument passé en paramètre !
		/// </summary>
		/// <param name="argName">Argument name (without '/' prefix !).</param>
		/// 
		/// <returns>Argument value !</returns>
		public string GetArgumentValue(string argName)
		{
			// An absent argument and "/name:" both yield an empty string, so callers cannot tell
			// them apart.
			return GetArgumentValue(argName, string.Empty);
		}

		/// <summary>
		/// Recupère toutes les valeurs associées à l'argument passé en paramètre !
		/// </summary>
		/// <param name="argName">Argument name (without '/' prefix !).</param>
		/// 
		/// <returns>Arguments value !</returns>
		public string[] GetArgumentValues(string argName)
		{
			return InternalGetArgumentValues(argName);
		}

		#endregion Public Methods

		#region Private Methods

		private string GetFullArgumentName(string argName)
		{
			// With the defaults, "out" becomes "/out:". Because the value prefix is part of the
			// match, a bare "/out" never matches and "/output:x" does not match "out".
			return string.Concat(ArgumentPrefix, argName, ValuePrefix);
		}

		private bool InternalGetArgumentValue(string argName, ref string argValue)
		{
			Enforce.NotEmptyOrWhiteSpace(argName);

			bool result = false;

			foreach (var arg in _args)
			{
				// grab the desired arg name in format : "/argName:argValue" ...
				var fullArgName = GetFullArgumentName(argName);

				if (arg.StartsWith(fullArgName, StringComparison.InvariantCultureIgnoreCase))
				{
					argValue = arg.Remove(0, fullArgName.Length);

					// remove surrounding double quotes !
					argValue = RemoveSurroundingQuotes(argValue);

					result = true;
					// The first matching argument wins, and later duplicates are ignored.
					break;
				}
			}

			return result;
		}

		private string[] InternalGetArgumentValues(string argName)
		{
			Enforce.NotEmptyOrWhiteSpace(argName);

			var argValues = new List<String>();

			foreach (var arg in _args)
			{
				// grab the desired arg name in format : "/argName:argValue" ...
				var fullArgName = GetFullArgumentName(argName);

				// Every match is collected, in command-line order.
				if (arg.StartsWith(fullArgName, StringComparison.InvariantCultureIgnoreCase))
				{
					var argValue = arg.Remove(0, fullArgName.Length);

					// remove surrounding double quotes !
					argValue = RemoveSurroundingQuotes(argValue);

					argValues.Add(argValue);
				}
			}

			return argValues.ToArray();
		}

		#endregion
	}
}

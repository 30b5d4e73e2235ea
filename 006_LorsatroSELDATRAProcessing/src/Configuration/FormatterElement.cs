/*
 * Maps a formatter configuration element onto typed properties. Each property's
 * ConfigurationProperty attribute declares the attribute key and its default, and its accessors go
 * through the private GetValue and SetValue helpers. Those helpers read and write
 * ConfigurationElement's string-keyed indexer. When an attribute is absent from the configuration,
 * the getter returns the declared default. So the key literal in each getter and setter must match
 * the key in that property's attribute exactly.
 */
using Lorsatro.SELDATRA.API.Processing;
using System.Configuration;

namespace Lorsatro.SELDATRA.Processing.Configuration
{
  public class FormatterElement : ConfigurationElement
  {
    /// <summary>
    /// The two import-mode settings both default to ImportMode.Allow when the attribute is omitted.
    /// </summary>
    [ConfigurationProperty("chapterImportMode", DefaultValue = ImportMode.Allow)]
    public ImportMode ChapterImportMode
    {
      get { return GetValue<ImportMode>("chapterImportMode"); }
      set { SetValue("chapterImportMode", value); }
    }

    [ConfigurationProperty("chapterMandatory", DefaultValue = false)]
    public bool ChapterMandatory
    {
      get { return GetValue<bool>("chapterMandatory"); }
      set { SetValue("chapterMandatory", value); }
    }

    [ConfigurationProperty("commentImportMode", DefaultValue = ImportMode.Allow)]
    public ImportMode CommentImportMode
    {
      get { return GetValue<ImportMode>("commentImportMode"); }
      set { SetValue("commentImportMode", value); }
    }

    /// <summary>
    /// Every length, level, line-count and decimal-count setting here defaults to 0. The code does
    /// not show how a consumer treats 0.
    /// </summary>
    [ConfigurationProperty("designationMaxLength", DefaultValue = 0)]
    public int DesignationMaxLength
    {
      get { return GetValue<int>("designationMaxLength"); }
      set { SetValue("designationMaxLength", value); }
    }

    [ConfigurationProperty("identAllowAlpha", DefaultValue = true)]
    public bool IdentAllowAlpha
    {
      get { return GetValue<bool>("identAllowAlpha"); }
      set { SetValue("identAllowAlpha", value); }
    }

    [ConfigurationProperty("identMaxLength", DefaultValue = 0)]
    public int IdentMaxLength
    {
      get { return GetValue<int>("identMaxLength"); }
      set { SetValue("identMaxLength", value); }
    }

    [ConfigurationProperty("maxLevel", DefaultValue = 0)]
    public int MaxLevel
    {
      get { return GetValue<int>("maxLevel"); }
      set { SetValue("maxLevel", value); }
    }

    [ConfigurationProperty("maxLevelAction", DefaultValue = MaxLevelAction.Bottom)]
    public MaxLevelAction MaxLevelAction
    {
      get { return GetValue<MaxLevelAction>("maxLevelAction"); }
      set { SetValue("maxLevelAction", value); }
    }

    [ConfigurationProperty("maxLineCount", DefaultValue = 0)]
    public int MaxLineCount
    {
      get { return GetValue<int>("maxLineCount"); }
      set { SetValue("maxLineCount", value); }
    }

    [ConfigurationProperty("priceNumberAllowAlpha", DefaultValue = true)]
    public bool PriceNumberAllowAlpha
    {
      get { return GetValue<bool>("priceNumberAllowAlpha"); }
      set { SetValue("priceNumberAllowAlpha", value); }
    }

    /// <summary>
    /// This and unitAllowedChars are the only settings with a null default. unitReplaceString
    /// defaults to an empty string instead.
    /// </summary>
    [ConfigurationProperty("priceNumberForComment", DefaultValue = null)]
    public string PriceNumberForComment
    {
      get { return GetValue<string>("priceNumberForComment"); }
      set { SetValue("priceNumberForComment", value); }
    }

    [ConfigurationProperty("priceNumberMandatory", DefaultValue = false)]
    public bool PriceNumberMandatory
    {
      get { return GetValue<bool>("priceNumberMandatory"); }
      set { SetValue("priceNumberMandatory", value); }
    }

    [ConfigurationProperty("priceNumberMaxLength", DefaultValue = 0)]
    public int PriceNumberMaxLength
    {
      get { return GetValue<int>("priceNumberMaxLength"); }
      set { SetValue("priceNumberMaxLength", value); }
    }

    [ConfigurationProperty("priceNumberRenumberingScope", DefaultValue = PriceNumberRenumberingScope.Global)]
    public PriceNumberRenumberingScope PriceNumberRenumberingScope
    {
      get { return GetValue<PriceNumberRenumberingScope>("priceNumberRenumberingScope"); }
      set { SetValue("priceNumberRenumberingScope", value); }
    }

    [ConfigurationProperty("quantityDecimals", DefaultValue = 0)]
    public int QuantityDecimals
    {
      get { return GetValue<int>("quantityDecimals"); }
      set { SetValue("quantityDecimals", value); }
    }

    /// <summary>
    /// The default is written as a double literal so that its type matches the double property it
    /// backs.
    /// </summary>
    [ConfigurationProperty("quantityDefaultValue", DefaultValue = 0.0d)]
    public double QuantityDefaultValue
    {
      get { return GetValue<double>("quantityDefaultValue"); }
      set { SetValue("quantityDefaultValue", value); }
    }

    [ConfigurationProperty("quantityMandatory", DefaultValue = true)]
    public bool QuantityMandatory
    {
      get { return GetValue<bool>("quantityMandatory"); }
      set { SetValue("quantityMandatory", value); }
    }

    [ConfigurationProperty("unitAllowedChars", DefaultValue = null)]
    public string UnitAllowedChars
    {
      get { return GetValue<string>("unitAllowedChars"); }
      set { SetValue("unitAllowedChars", value); }
    }

    /// <summary>
    /// Unlike the other string settings, the unit default has a non-empty fallback, "u".
    /// </summary>
    [ConfigurationProperty("unitDefaultValue", DefaultValue = "u")]
    public string UnitDefaultValue
    {
      get { return GetValue<string>("unitDefaultValue"); }
      set { SetValue("unitDefaultValue", value); }
    }

    [ConfigurationProperty("unitMaxLength", DefaultValue = 0)]
    public int UnitMaxLength
    {
      get { return GetValue<int>("unitMaxLength"); }
      set { SetValue("unitMaxLength", value); }
    }

    [ConfigurationProperty("unitPriceAllowNegative", DefaultValue = true)]
    public bool UnitPriceAllowNegative
    {
      get { return GetValue<bool>("unitPriceAllowNegative"); }
      set { SetValue("unitPriceAllowNegative", value); }
    }

    [ConfigurationProperty("unitPriceDecimals", DefaultValue = 0)]
    public int UnitPriceDecimals
    {
      get { return GetValue<int>("unitPriceDecimals"); }
      set { SetValue("unitPriceDecimals", value); }
    }

    [ConfigurationProperty("unitReplaceString", DefaultValue = "")]
    public string UnitReplaceString
    {
      get { return GetValue<string>("unitReplaceString"); }
      set { SetValue("unitReplaceString", value); }
    }

    /// <summary>
    /// The indexer returns object, and the cast turns it into T. A stored value of another type
    /// makes the cast throw InvalidCastException rather than convert.
    /// </summary>
    private T GetValue<T>(string name)
    {
      return (T)this[name];
    }

    /// <summary>
    /// The value is boxed to object and stored under the same key that GetValue reads, so a later
    /// get returns it.
    /// </summary>
    private void SetValue(string name, object value)
    {
      this[name] = value;
    }
  }
}

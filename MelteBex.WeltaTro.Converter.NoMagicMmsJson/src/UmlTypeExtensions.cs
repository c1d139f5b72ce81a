/*
 * Maps the builder's MMS type string to an AllUmlTypes value and converts the builder to a MyUml
 * instance of that type. "Profile", "Package" and "Model" are matched directly. Other strings go
 * through enum parsing and become Unknown when parsing fails. Exceptions are logged as warnings
 * and not rethrown.
 */
using System;
using MelteBex.DataModels.MyUml.Definitions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;
using MelteBex.WeltaTro.Converter.NoMagicMmsJson.Extensions;
using MelteBex.WeltaTro.Extensions;
using NLog;

internal static class UmlTypeExtensions
{
	private static readonly Logger log = NLog.LogManager.GetCurrentClassLogger();

	/// <summary>
	/// Intermediate Element handling and setting the MyUMLInstance of Intermediate element to UmlType 
	/// </summary>
	/// <param name="iob"></param>
	/// <returns></returns>
	public static AllUmlTypes ApplyUmlType(this IntermediateObjectBuilder iob)
	{
		AllUmlTypes resultType = AllUmlTypes.Unknown;
		try
		{
			string mmsType = iob.GetMmsType();
			switch (mmsType)
			{
				case "Profile":
					resultType = AllUmlTypes.Profile;
					break;
				case "Package":
					resultType = AllUmlTypes.Package;
					break;
				case "Model":
					resultType = AllUmlTypes.Model;
					break;
				default:
				{
					// Enum.TryParse is case-sensitive here and also accepts numeric strings.
					if (!Enum.TryParse(mmsType, out resultType))
					{
						resultType = AllUmlTypes.Unknown;
					}
				}
				break;
			}

			// Conversion runs even for Unknown.
			iob.ConvertToMyUmlInstanceOf(resultType);
		}
		catch (Exception e)
		{
			// After a failure the type already chosen is still returned. For example, "Package"
			// yields Package even if the conversion threw.
			log.Warn(new ConverterElementException("", iob.Identifier, iob.MetaInfo.ToMetaInfo(), e));
		}

		return resultType;
	}
}

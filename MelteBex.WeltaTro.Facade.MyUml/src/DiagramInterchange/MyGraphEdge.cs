/*
 * Wraps an intermediate object as a diagram edge. It turns the stored way-point tag into
 * coordinate pairs, and it reads and writes the hidden flag and the element reference through the
 * intermediate object. All state lives in IntermediateObject, which is inherited from
 * MyNamedElement. Nothing is cached, so WayPoints parses the tag again on every read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Facade.MyUml.DiagramInterchange
{
    internal class MyGraphEdge : MyNamedElement, IMyGraphEdge
    {
        /// <summary>
        /// Each read builds a new list from the tag text, which holds pairs written as x:y and
        /// separated by ';'. For example, "10.5:20;-3:4e1" gives [10.5, 20] and [-3, 40].
        /// </summary>
        public IEnumerable<ICollection<double>> WayPoints
        {
            get
            {
                ICollection<ICollection<double>> wayPointsCollection = new List<ICollection<double>>();

                // The ?? guard turns a null result into an empty string. That splits into one
                // empty piece, so the result is an empty list.
                string wayPoints = IntermediateObject.GetTagValue("UML:DIElement.wayPoints", "") ?? "";

                string[] wayPointPairs = wayPoints.Split(";");

                foreach (string wayPointPair in wayPointPairs)
                {
                    string[] coordinates = wayPointPair.Split(":");

                    // A piece without exactly one ':' is skipped without a warning, for example
                    // the empty piece after a trailing ';' or "1:2:3". Pairs whose numbers fail to
                    // parse are logged instead.
                    if (coordinates.Length == 2)
                    {
                        // The parse uses the invariant culture, so the tag always expects '.' as
                        // the decimal separator.
                        if (double.TryParse(coordinates[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double x))
                        {
                            // Like x, y is parsed with NumberStyles.Float, which allows
                            // surrounding spaces, a sign and an exponent but no thousands
                            // separator, so "1,5:2" fails. A point is added only when both numbers
                            // parse.
                            if (double.TryParse(coordinates[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double y))
                            {
                                wayPointsCollection.Add([x, y]);
                            }
                            else
                            {
                                // The format puts the failing pair before the whole tag, as in
                                // "Failed to parse value '1:a' of '0:0;1:a'". The pair is dropped
                                // and parsing goes on with the next piece.
                                _logger.LogWarning(string.Format("Failed to parse value '{1}' of '{0}' to double value on [{2}] - ignoring value", wayPoints, wayPointPair,
                                    Identifier));
                            }
                        }
                        else
                        {
                            _logger.LogWarning(string.Format("Failed to parse value '{1}' of '{0}' to double value on [{2}] - ignoring value", wayPoints, wayPointPair,
                                Identifier));
                        }
                    }
                }

                return wayPointsCollection;
            }
        }

        public MyGraphEdge(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        /// <summary>
        /// The provider maps the definition "CcDiGraphEdge" to this class, and each such instance
        /// reports this UML type.
        /// </summary>
        public override AllUmlTypes UmlType => AllUmlTypes.ea_DiagramLink;
        
        #region Specific properties

        public bool IsHidden
        {
            get => IntermediateObject.GetPropertyValue<bool>("IsHidden");
            // The flag is written as an invariant string. The object returned by
            // AddOrUpdateProperty is assigned back to IntermediateObject, so later reads go
            // through that returned object.
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("IsHidden", value.ToInvariantString());
        }

        #endregion

        #region Specific references

        public IMyNamedElement Element
        {
            get => GetNullableSingleReference<IMyNamedElement>("Element");
            // The getter and the setter share the reference key "Element". Changing it on one side
            // only would break the round trip.
            set => AddReference("Element", value);
        }

        #endregion

        /// <summary>
        /// One static logger is shared by all edges, and only the WayPoints parse warnings use it.
        /// </summary>
        private static readonly ILogger _logger = LogManager.CreateLogger<MyGraphEdge>();
    }
}

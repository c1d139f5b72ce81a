/*
 * Defines error codes as 64-bit flag values, each preset built from a single set bit, so several
 * codes can be merged into one value with Combine or the | operator. The static properties return
 * copies of preset codes held in static readonly fields, and the public constructor can also wrap
 * any ulong. The implicit conversion to ulong exposes the raw bits so callers can test them with
 * ordinary bitwise operators. ToString renders the bits as fixed-width hexadecimal.
 */
namespace MelteBex.WeltaTro.Contracts.ErrorHandling
{
    /// <summary>
    /// Value type wrapping one ulong; default(ErrorCode) holds 0, meaning no bits set, which is
    /// also what Combine returns when given no arguments.
    /// </summary>
    public struct ErrorCode
    {
        /// <summary>
        /// Each preset sits in a static readonly field, and the property beside it returns a copy,
        /// so callers cannot change the shared preset; 0x4000_0000 is bit 30.
        /// </summary>
        private static readonly ErrorCode UnexpectedTypeErrorCode = new ErrorCode(0x4000_0000UL);
        public static ErrorCode UnexpectedType => UnexpectedTypeErrorCode;

        private static readonly ErrorCode MissingReferenceErrorCode = new ErrorCode(0x8000_0000UL);
        public static ErrorCode MissingReference => MissingReferenceErrorCode;

        private static readonly ErrorCode ReferenceNotSetErrorCode = new ErrorCode(0x1_0000_0000UL);
        public static ErrorCode ReferenceNotSet => ReferenceNotSetErrorCode;

        private static readonly ErrorCode DuplicateGuidErrorCode = new ErrorCode(0x2_0000_0000UL);
        public static ErrorCode DuplicateGuid => DuplicateGuidErrorCode;

        private static readonly ErrorCode GuidMismatchErrorCode = new ErrorCode(0x4_0000_0000UL);
        public static ErrorCode GuidMismatch => GuidMismatchErrorCode;

        private static readonly ErrorCode AggregationKindNotDefinedErrorCode = new ErrorCode(0x8_0000_0000UL);
        public static ErrorCode AggregationKindNotDefined => AggregationKindNotDefinedErrorCode;

        private static readonly ErrorCode DuplicateReferenceErrorCode = new ErrorCode(0x10_0000_0000UL);
        public static ErrorCode DuplicateReference => DuplicateReferenceErrorCode;

        private static readonly ErrorCode PropertyKindNotDefinedErrorCode = new ErrorCode(0x20_0000_0000UL);
        public static ErrorCode PropertyKindNotDefined => PropertyKindNotDefinedErrorCode;

        private static readonly ErrorCode UnexpectedMetaTagErrorCode = new ErrorCode(0x40_0000_0000UL);
        public static ErrorCode UnexpectedMetaTag => UnexpectedMetaTagErrorCode;

        private static readonly ErrorCode UnexpectedPropertyValueErrorCode = new ErrorCode(0x80_0000_0000UL);
        public static ErrorCode UnexpectedPropertyValue => UnexpectedPropertyValueErrorCode;

        private static readonly ErrorCode WrongPinDirectionErrorCode = new ErrorCode(0x100_0000_0000UL);
        public static ErrorCode WrongPinDirection => WrongPinDirectionErrorCode;

        private static readonly ErrorCode SuperfluousObjectEntryErrorCode = new ErrorCode(0x200_0000_0000UL);
        public static ErrorCode SuperfluousObjectEntry => SuperfluousObjectEntryErrorCode;

        private static readonly ErrorCode TypeMismatchErrorCode = new ErrorCode(0x400_0000_0000UL);
        public static ErrorCode TypeMismatch => TypeMismatchErrorCode;

        private static readonly ErrorCode PrimaryStereotypeXrefNotExistingErrorCode = new ErrorCode(0x800_0000_0000UL);
        public static ErrorCode PrimaryStereotypeXrefNotExisting => PrimaryStereotypeXrefNotExistingErrorCode;

        private static readonly ErrorCode StereotypeXrefIncompleteErrorCode = new ErrorCode(0x1000_0000_0000UL);
        public static ErrorCode StereotypeXrefIncomplete => StereotypeXrefIncompleteErrorCode;

        private static readonly ErrorCode StereotypeXrefTargetMissingErrorCode = new ErrorCode(0x2000_0000_0000UL);
        public static ErrorCode StereotypeXrefTargetMissing => StereotypeXrefTargetMissingErrorCode;

        private static readonly ErrorCode StereotypeXrefTargetNotApplicableErrorCode = new ErrorCode(0x4000_0000_0000UL);
        public static ErrorCode StereotypeXrefTargetNotApplicable => StereotypeXrefTargetNotApplicableErrorCode;

        private static readonly ErrorCode CustomPropertyConflictingValuesErrorCode = new ErrorCode(0x8000_0000_0000UL);
        public static ErrorCode CustomPropertyConflictingValues => CustomPropertyConflictingValuesErrorCode;

        private static readonly ErrorCode DuplicateDiagramLinkErrorCode = new ErrorCode(0x1_0000_0000_0000UL);
        public static ErrorCode DuplicateDiagramLink => DuplicateDiagramLinkErrorCode;

        private static readonly ErrorCode InconclusiveStereotypeFQNameErrorCode = new ErrorCode(0x2_0000UL);
        public static ErrorCode InconclusiveStereotypeFQName => InconclusiveStereotypeFQNameErrorCode;

        private static readonly ErrorCode ClauseReferencedMultipleTimesErrorCode = new ErrorCode(0x4_0000_0000_0000UL);
        public static ErrorCode ClauseReferencedMultipleTimes => ClauseReferencedMultipleTimesErrorCode;

        private static readonly ErrorCode UnsupportedStereotypeImageTypErrorCode = new ErrorCode(0x8_0000_0000_0000UL);
        public static ErrorCode UnsupportedStereotypeImageTyp => UnsupportedStereotypeImageTypErrorCode;

        private static readonly ErrorCode ConflictingStereotypeDeclarationErrorCode = new ErrorCode(0x10_0000_0000_0000UL);
        public static ErrorCode ConflictingStereotypeDeclaration => ConflictingStereotypeDeclarationErrorCode;

        private static readonly ErrorCode TaggedValueMapEntryMissingErrorCode = new ErrorCode(0x20_0000_0000_0000UL);
        public static ErrorCode TaggedValueMapEntryMissing => TaggedValueMapEntryMissingErrorCode;

        /// <summary>
        /// The values from here down sit in bits 23 to 29, so combining one with a preset such as
        /// UnexpectedType (bit 30) keeps both bits visible, e.g. Reader | UnexpectedType gives
        /// 0x0200_0000 | 0x4000_0000 = 0x4200_0000.
        /// </summary>
        private static readonly ErrorCode ViwiErrorCode = new ErrorCode(0x80_0000UL);
        public static ErrorCode Viwi => ViwiErrorCode;

        private static readonly ErrorCode NmXmiErrorCode = new ErrorCode(0x0100_0000UL);
        public static ErrorCode NmXmi => NmXmiErrorCode;

        private static readonly ErrorCode IntermediateRepositoryErrorCode = new ErrorCode(0x0100_0000UL);
        public static ErrorCode IntermediateRepository => IntermediateRepositoryErrorCode;

        private static readonly ErrorCode ReaderErrorCode = new ErrorCode(0x0200_0000UL);
        public static ErrorCode Reader => ReaderErrorCode;

        private static readonly ErrorCode ConverterErrorCode = new ErrorCode(0x0400_0000UL);
        public static ErrorCode Converter => ConverterErrorCode;

        private static readonly ErrorCode MyUmlErrorCode = new ErrorCode(0x0800_0000UL);
        public static ErrorCode MyUml => MyUmlErrorCode;

        private static readonly ErrorCode EaDbErrorCode = new ErrorCode(0x1000_0000UL);
        public static ErrorCode EaDb => EaDbErrorCode;

        private static readonly ErrorCode ProfileErrorCode = new ErrorCode(0x2000_0000UL);
        public static ErrorCode Profile => ProfileErrorCode;

        /// <summary>
        /// Raw bit pattern; only the constructor assigns it, so a value does not change after
        /// creation.
        /// </summary>
        private ulong _code;

        public ErrorCode(ulong code)
        {
            _code = code;
        }

        /// <summary>
        /// ORs the bits of every argument into one code, so a bit set in several arguments appears
        /// once; an empty argument list leaves the result at 0. Example: Combine(UnexpectedType,
        /// MissingReference) gives 0x4000_0000 | 0x8000_0000 = 0xC000_0000.
        /// </summary>
        public static ErrorCode Combine(params ErrorCode[] args)
        {
            ulong mergedErrorCode = 0;
            ErrorCode[] errorCodes = args;

            for (int i = 0; i < errorCodes.Length; i++)
            {
                ErrorCode errorCode = errorCodes[i];
                mergedErrorCode |= errorCode._code;
            }

            return new ErrorCode(mergedErrorCode);
        }

        /// <summary>
        /// Lets an ErrorCode stand wherever a ulong is expected, e.g. (code &amp; ErrorCode.Reader)
        /// != 0 checks whether the Reader bit is set, since both operands convert to ulong.
        /// </summary>
        public static implicit operator ulong(ErrorCode e)
        {
            return e._code;
        }

        /// <summary>
        /// Forwards to Combine, so a | b equals Combine(a, b); a chain such as a | b | c evaluates
        /// left to right through repeated Combine calls.
        /// </summary>
        public static ErrorCode operator |(ErrorCode e1, ErrorCode e2)
        {
            return ErrorCode.Combine(e1, e2);
        }

        /// <summary>
        /// Always prints 0x followed by 16 upper-case hex digits with leading zeros, e.g.
        /// UnexpectedType | MissingReference prints 0x00000000C0000000.
        /// </summary>
        public override string ToString()
        {
            return $"0x{_code.ToString("X16")}";
        }
    }
}

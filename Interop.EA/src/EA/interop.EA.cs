/*
 * Integer enums that cross the COM boundary as their underlying int; most members carry explicit
 * numbers, while EnumRelationSetType relies on declaration order and numbers rsGeneralizeStart
 * through rsParents from 0 to 6.
 */
using System.Runtime.InteropServices;

namespace EA {
    [Guid("F799D4E7-380E-4812-964C-4ECB55A53AC4")]
    public enum EnumCodeElementType {

        ctInvalid = 0,

        ctNamespace = 1,

        ctClass = 2,

        ctAttribute = 3,

        ctOperation = 4,

        ctOperationParam = 5,
    }

    [Guid("8B40670D-534C-416C-9A84-09AC7A9ADEAA")]
    public enum EnumCodeSection {

        cpWhole = 0,

        cpNotes = 1,

        cpText = 2,
    }

    [Guid("1987B040-FD0B-4051-9C7C-7E78A27D5377")]
    public enum EnumFilenameDialog {

        dlgOpen = 0,

        dlgSave = 1,
    }

    [Guid("6402E05F-6218-468D-BF1F-C8AD2CB1E87E")]
    public enum EnumMVErrorType {

        mvError = 0,

        mvWarning = 1,

        mvInformation = 2,

        mvErrorCritical = 3,
    }

    [Guid("592C5CDF-958F-475C-91E9-655B4C80C2BA")]
    public enum EnumRelationSetType {

        /// <summary>
        /// Inserting or moving a member renumbers every member after it, which changes what
        /// GetRelationSet sends; for example, rsDependStart is 4 only because four members come
        /// before it.
        /// </summary>
        rsGeneralizeStart,

        rsGeneralizeEnd,

        rsRealizeStart,

        rsRealizeEnd,

        rsDependStart,

        rsDependEnd,

        rsParents,
    }
}

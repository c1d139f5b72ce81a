/*
 * Names of built-in work item fields. Members are written in lowercase camel case, so ToString
 * gives names such as "dueDate" or "linkedWorkItems". Their numeric values follow declaration
 * order, starting at 0 for assignee.
 */
namespace AlraNex.Connect.Polarion.Components.Models
{
    public enum NativeField
    {
        assignee,
        attachments,
        author,
        categories,
        comments,
        created,
        description,
        dueDate,
        hyperlinks,
        id,
        initialEstimate,
        linkedWorkItems,
        outlineNumber,
        plannedEnd,
        plannedStart,
        planningConstraints,
        priority,
        project,
        remainingEstimate,
        resolution,
        severity,
        status,
        timePoint,
        timeSpent,
        title,
        type,
        updated,
        module
    }
}

/*
 * A template filter carries a name, a description and a rationale. ITemplateManager lists,
 * creates, edits, deletes, executes and imports filters, and each operation reports text through
 * an out message. Import takes its collection by ref, so an implementation can replace it.
 * ITemplateManagerV2 adds export of a set of filters.
 */
using System;
using System.Collections.Generic;

namespace Core.GUI.TemplateFilter
{
    public interface ITemplateFilter
    {
        string Name { get; set; }
        string Description { get; set; }
        string Rationale { get; set; }
    }

    public interface ITemplateManager
    {
        // search
        List<ITemplateFilter> Get();

        // create
        ITemplateFilter Create(out String message);

        // edit
        ITemplateFilter Edit(ITemplateFilter templateFilter, out String message);

        // delete
        bool Delete(ITemplateFilter templateFilter, out String message);

        // execute
        bool Execute(ITemplateFilter templateFilter, out String message);

        // import file
        bool Import(ref IEnumerable<ITemplateFilter> templateFilters, out string message);

    }

    public interface ITemplateManagerV2 : ITemplateManager
    {
        // export file
        bool Export(IEnumerable<ITemplateFilter> templateFilters, out string message);
    }
}

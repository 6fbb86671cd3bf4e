/*
 * Prisavel.Web's addition to jQuery UI's accordion, called by the script that JQueryAccordion writes.
 */
(function ($) {
    $.widget('ui.accordion', $.ui.accordion, {
        // The callback gets the header's index among the accordion's headers, or -1 when the
        // header is none of them, as when a collapsible accordion closes.
        getIndexOfHeader: function (header, callback) {
            callback(this.headers.index(header));
        }
    });
})(jQuery);

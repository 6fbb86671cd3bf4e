/*
 * Prisavel.Web's additions to jQuery UI's dialog, called by the script that JQueryDialog writes.
 */

// The results that JQueryDialog's buttons close with, numbered as in Windows Forms' DialogResult.
var DialogResult = { OK: 1, Cancel: 2, Abort: 3, Retry: 4, Ignore: 5, Yes: 6, No: 7 };

(function ($) {
    $.widget('ui.dialog', $.ui.dialog, {
        options: {
            // jQuery UI moves the dialog to the end of body, outside the form, where the controls
            // in it would post nothing back.
            appendTo: 'form'
        },

        // The callback is handed the DialogResult each time the dialog closes.
        setCloseCallback: function (callback) {
            this._closeCallback = callback;
        },

        // close(event, result): a dialog that was open closes as in jQuery UI, then the callback
        // gets the result; Escape and the title bar's button close with no result.
        close: function (event, result) {
            var wasOpen = this._isOpen;
            this._super(event);
            if (wasOpen && !this._isOpen && this._closeCallback) {
                this._closeCallback(result);
            }
        }
    });
})(jQuery);

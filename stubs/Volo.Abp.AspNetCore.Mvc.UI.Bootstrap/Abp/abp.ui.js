// Stand-in for the ABP MVC UI scripts: modal manager, DataTables helpers and form serialization.
var abp = abp || {};
(function ($) {
    abp.ModalManager = function (options) {
        if (typeof options === 'string') {
            options = { viewUrl: options };
        }
        var self = this;
        var openHandlers = [];
        var resultHandlers = [];
        var $container = $();
        var args = {};
        var modal = null;

        function submit(e) {
            e.preventDefault();
            var $form = $(this);
            var $buttons = $container.find('button[type=submit]').prop('disabled', true);
            // dataType text: a 204 with an empty body is a success, not a JSON parse error.
            abp.ajax({
                url: $form.attr('action'),
                type: 'POST',
                data: $form.serialize(),
                contentType: 'application/x-www-form-urlencoded; charset=UTF-8',
                dataType: 'text'
            }).done(function (result) {
                self.close();
                resultHandlers.forEach(function (handler) { handler(result); });
            }).always(function () {
                $buttons.prop('disabled', false);
            });
        }

        this.open = function (openArgs) {
            args = openArgs || {};
            var query = $.param(args);
            return abp.ajax({
                url: options.viewUrl + (query ? (options.viewUrl.indexOf('?') < 0 ? '?' : '&') + query : ''),
                type: 'GET',
                dataType: 'html'
            }).done(function (html) {
                $container.remove();
                var $own = $container = $('<div></div>').appendTo('body').html(html);
                // Only the post forms are the modal's own; a get form (a list filter) stays as it is.
                var $forms = $container.find('form').filter(function () { return this.method === 'post'; });
                $forms.on('submit', submit);
                // A save button outside the form, as in a footer beside a form in the body.
                $container.on('click', 'button[type=submit]', function (e) {
                    if (!this.form && $forms.length) {
                        e.preventDefault();
                        $forms[0].requestSubmit();
                    }
                });
                var element = self.getModal()[0];
                element.addEventListener('hidden.bs.modal', function () {
                    $own.remove();
                });
                modal = new bootstrap.Modal(element);
                modal.show();
                openHandlers.forEach(function (handler) { handler(); });
            });
        };

        this.close = function () { modal && modal.hide(); };
        this.onOpen = function (handler) { openHandlers.push(handler); };
        this.onResult = function (handler) { resultHandlers.push(handler); };
        this.getModal = function () { return $container.find('.modal').first(); };
        this.getForm = function () { return $container.find('form'); };
        this.getArgs = function () { return args; };
    };

    abp.libs = abp.libs || {};
    abp.libs.datatables = {
        normalizeConfiguration: function (config) {
            config = $.extend({ serverSide: true, paging: true, searching: false, ordering: false, processing: true }, config);
            // Columns are given as columnDefs without targets and the table has no header, so they
            // become the table's columns.
            config.columns = (config.columns || config.columnDefs || []).map(function (column) {
                return column.rowAction ? rowActionColumn(column) : column;
            });
            delete config.columnDefs;
            return config;
        },

        createAjax: function (serviceMethod, inputAction) {
            return function (request, callback) {
                var input = $.extend(inputAction ? inputAction() : {}, { skipCount: request.start, maxResultCount: request.length });
                var answer = function (items, total) {
                    callback({ draw: request.draw, recordsTotal: total, recordsFiltered: total, data: items });
                };
                serviceMethod(input).then(function (result) {
                    answer(result.items, result.totalCount);
                }, function () {
                    answer([], 0);
                });
            };
        }
    };

    function rowActionColumn(column) {
        return $.extend({ data: null, orderable: false, className: 'text-nowrap' }, column, {
            render: function () { return ''; },
            createdCell: function (cell, data, record) {
                var $group = $('<div class="btn-group btn-group-sm"></div>').appendTo(cell);
                column.rowAction.items.forEach(function (item) {
                    var visible = typeof item.visible === 'function' ? item.visible(record) : item.visible !== false;
                    if (visible) {
                        $('<button type="button" class="btn btn-outline-primary"></button>').text(item.text)
                            .on('click', function () { item.action({ record: record }); })
                            .appendTo($group);
                    }
                });
            }
        });
    }

    $.fn.serializeFormToObject = function () {
        var key = function (name) {
            var last = name.substring(name.lastIndexOf('.') + 1);
            return last.charAt(0).toLowerCase() + last.substring(1);
        };
        var result = {};
        $.each(this.serializeArray(), function (i, field) {
            if (field.value !== '' && field.name !== '__RequestVerificationToken') {
                result[key(field.name)] = field.value;
            }
        });
        // A checkbox posts "true" and its hidden "false" beside it; the box itself decides.
        this.find('input[type=checkbox][name]').each(function () {
            result[key(this.name)] = this.checked;
        });
        return result;
    };
})(jQuery);

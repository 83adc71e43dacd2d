// What the list pages share: a table of a list API filtered by the page's #ListFilter form, with row
// actions that open modals and reload the table on their result.
var production = production || {};
(function () {
    var l = abp.localization.getResource('Production');

    production.time = function (value) {
        return value ? value.replace('T', ' ').substring(0, 19) : '';
    };

    production.date = function (value) {
        return value ? value.substring(0, 10) : '';
    };

    production.enumText = function (type) {
        return function (value) {
            return l('Enum:' + type + '.' + value);
        };
    };

    production.componentColumns = [
        { title: l('ProductionComponentProjectId'), data: 'projectName' },
        { title: l('ProductionComponentNo'), data: 'no' },
        { title: l('ProductionComponentStraddleType'), data: 'straddleType' },
        { title: l('ProductionComponentBeamOrder'), data: 'beamOrder' },
        { title: l('ProductionComponentLength'), data: 'length' },
        { title: l('ProductionComponentCurrentState'), data: 'currentState', render: production.enumText('ProductionComponentCurrentState') }
    ];

    production.recordColumns = [
        { title: l('ProductionPouringOrderRecordComponentId'), data: 'componentNo' },
        { title: l('ProductionPouringOrderRecordProjectId'), data: 'projectName' },
        { title: l('ProductionPouringOrderRecordCode'), data: 'code' },
        { title: l('ProductionPouringOrderRecordPouringTime'), data: 'pouringTime', render: production.time },
        { title: l('ProductionPouringOrderRecordState'), data: 'state', render: production.enumText('ProductionPouringOrderCheckState') },
        { title: l('PouringOrderRecordSecurityState'), data: 'securityState', render: production.enumText('ProductionPouringOrderCheckState') },
        { title: l('PouringOrderRecordQualityState'), data: 'qualityState', render: production.enumText('ProductionPouringOrderCheckState') }
    ];

    // Opens a modal for a row (or for the page when record is null) and reloads the table after it.
    production.openModal = function (table, url, args) {
        var modal = new abp.ModalManager(url);
        modal.onResult(function () {
            table.ajax.reload();
        });
        modal.open(args);
        return modal;
    };

    // options: url, input (what the page adds to the filter), columns, actions [{text, url, args(record)}],
    // checkable (a first column of checkboxes, read by production.checkedIds), filter and table (other
    // elements than the page's #ListFilter and #ListTable, e.g. in a modal over a list page).
    production.list = function (options) {
        var $filter = $(options.filter || '#ListFilter');
        var table;
        var columns = [];
        if (options.checkable) {
            columns.push({
                title: '', data: 'id', render: function (id) {
                    return '<input type="checkbox" class="form-check-input list-check" value="' + id + '" />';
                }
            });
        }
        if (options.actions && options.actions.length) {
            columns.push({
                title: l('Actions'),
                rowAction: {
                    items: options.actions.map(function (action) {
                        return {
                            text: action.text,
                            visible: action.visible,
                            action: function (data) {
                                production.openModal(table, action.url,
                                    action.args ? action.args(data.record) : { id: data.record.id });
                            }
                        };
                    })
                }
            });
        }
        table = $(options.table || '#ListTable').DataTable(abp.libs.datatables.normalizeConfiguration({
            ajax: abp.libs.datatables.createAjax(function (input) {
                return abp.ajax({ url: options.url + '?' + $.param(input), type: 'GET' });
            }, function () {
                return $.extend($filter.serializeFormToObject(), options.input);
            }),
            columnDefs: columns.concat(options.columns)
        }));
        $filter.on('submit', function (e) {
            e.preventDefault();
            table.ajax.reload();
        });
        return table;
    };

    production.checkedIds = function () {
        return $('#ListTable .list-check:checked').map(function () {
            return this.value;
        }).get();
    };

    // Opens a modal for the checked rows, their ids joined by commas.
    production.openChecked = function (table, url) {
        var ids = production.checkedIds();
        if (!ids.length) {
            abp.message.warn(l('NoRowsChecked'));
            return;
        }
        production.openModal(table, url, { ids: ids.join(',') });
    };
})();

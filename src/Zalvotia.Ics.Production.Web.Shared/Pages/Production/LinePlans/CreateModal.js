var production = production || {};
// Opens the line plan modal; its button adds the components chosen in the select modal as hidden
// ComponentIds inputs, skipping those already chosen.
production.createLinePlan = function (table) {
    var modal = production.openModal(table, '/Production/LinePlans/CreateModal');
    modal.onOpen(function () {
        var $chosen = modal.getForm().find('#ChosenComponents');
        modal.getForm().find('#SelectComponentsButton').on('click', function () {
            var skipIds = $chosen.find('input').map(function () {
                return this.value;
            }).get();
            production.selectComponents({ status: 'LinePlan', skipIds: skipIds.join(',') }, function (rows) {
                rows.forEach(function (row) {
                    $chosen.append($('<input type="hidden" name="ComponentIds" />').val(row.id),
                        $('<span class="badge text-bg-secondary me-1" />').text(row.no));
                });
            });
        });
    });
};

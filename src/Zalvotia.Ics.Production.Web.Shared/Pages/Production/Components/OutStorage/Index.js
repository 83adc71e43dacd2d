// Without a type the page books components out; with one it lists those already out.
$(function () {
    var l = abp.localization.getResource('Production');
    var out = $('#ListFilter').data('type');
    production.list({
        url: '/api/production/components',
        input: { currentState: out ? 8 : 7 },
        columns: production.componentColumns.concat(out ? [{ title: l('ProductionComponentOutStorageTime'), data: 'outStorageTime', render: production.date }] : []),
        actions: [out
            ? { text: l('Detail'), url: '/Production/Components/OutStorage/DetailModal' }
            : { text: l('ProductionComponentOutStorage'), url: '/Production/Components/OutStorage/Submit/SubmitModal' }]
    });
});

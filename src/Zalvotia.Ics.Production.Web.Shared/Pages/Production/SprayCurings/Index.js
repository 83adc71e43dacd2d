$(function () {
    var l = abp.localization.getResource('Production');
    production.list({
        url: '/api/production/components',
        input: { currentState: 6 },
        columns: production.componentColumns.concat([{ title: l('ProductionComponentSprayCuringTime'), data: 'sprayCuringTime', render: production.time }]),
        actions: [
            { text: l('EndSprayCuring'), url: '/Production/SprayCurings/Submit/EndSubmitModal' },
            { text: l('Detail'), url: '/Production/SprayCurings/Submit/DetailSubmitModal' }
        ]
    });
});

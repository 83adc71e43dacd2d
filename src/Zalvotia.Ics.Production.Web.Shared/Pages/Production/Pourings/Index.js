$(function () {
    var l = abp.localization.getResource('Production');
    production.list({
        url: '/api/production/components',
        input: { currentState: 4 },
        columns: production.componentColumns.concat([{ title: l('ProductionComponentPouringTime'), data: 'pouringTime', render: production.time }]),
        actions: [{ text: l('EndPouring'), url: '/Production/Pourings/Submit/EndSubmitModal' }]
    });
});

<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="category-info">
		<div class="category-info">
			<h2><xsl:value-of select="title"/></h2>
			<div class="description"><xsl:value-of select="description" disable-output-escaping="yes"/></div>
			<xsl:for-each select="items/category">
				<div class="category">
					<xsl:apply-templates select="thumbnail-image"/>
					<xsl:value-of select="@title"/>
				</div>
			</xsl:for-each>
		</div>
	</xsl:template>
</xsl:stylesheet>
